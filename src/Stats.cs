using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each FixedUpdate writes the values of the current run into the C texts and stored totals from
/// PlayerPrefs into the L texts. The score is distance plus the coin bonus, and it is saved as the
/// new best under "ScoreValL" whenever it beats the stored value. Start resets PowerUpsCount and
/// creates the best-score key on first launch.
/// </summary>
[Serializable]
public class Stats : MonoBehaviour
{
    public Text ScoreValC;
    public Text DistanceValC;
    public Text CoinsValC;
    public Text PowerUpsValC;

    [NonSerialized]
    public static int PowerUpsCount;

    public Text ScoreValL;
    public Text DistanceValL;
    public Text CoinsValL;
    public Text PowerUpsValL;

    public virtual void Start()
    {
        PowerUpsCount = 0;
        // On first launch the key is created as 0 and ScoreValL keeps its default text until a
        // score above 0 is saved.
        if (!PlayerPrefs.HasKey("ScoreValL"))
            PlayerPrefs.SetInt("ScoreValL", 0);
        else
            ScoreValL.text = PlayerPrefs.GetInt("ScoreValL").ToString();
    }

    public virtual void FixedUpdate()
    {
        ScoreValC.text = (Control.distance + CoinCollider.CoinBonusScore).ToString();
        DistanceValC.text = Control.distance.ToString();
        CoinsValC.text = CoinCollider.CoinsCollected.ToString();
        PowerUpsValC.text = PowerUpsCount.ToString();
        DistanceValL.text = PlayerPrefs.GetInt("TotalDistance").ToString();
        CoinsValL.text = PlayerPrefs.GetInt("CoinsValL").ToString();
        PowerUpsValL.text = PlayerPrefs.GetInt("PowerUpsValL").ToString();
        // Example: distance 120 plus bonus 30 gives 150, which beats a stored 140, so 150 is saved
        // and shown.
        if (Control.distance + CoinCollider.CoinBonusScore > PlayerPrefs.GetInt("ScoreValL"))
        {
            PlayerPrefs.SetInt("ScoreValL", Control.distance + CoinCollider.CoinBonusScore);
            ScoreValL.text = PlayerPrefs.GetInt("ScoreValL").ToString();
        }
    }

}
