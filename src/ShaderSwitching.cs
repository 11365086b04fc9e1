/*
 * Gives the player and the skateboard deck a translucent look while a shield or a speed boost
 * runs, and puts their materials back on a timer. FillBar fills the coin bar. Once the bar is
 * full, a double tap seen in LateUpdate starts the shield, deactivates the collide object and
 * schedules NormalShader after a duration taken from a level saved in PlayerPrefs. A speed boost
 * that PowerUps flags is picked up once, through OneTimeBooster, and schedules
 * NormalShaderAfterBoost in the same way. The static flags are shared with other classes and
 * cleared in Start.
 */
using System;
using UnityEngine;

[Serializable]
public class ShaderSwitching : MonoBehaviour
{
    public GameObject shieldEffect;
    public GameObject collide;
    public GameObject skateboard_Deck;
    /// <summary>
    /// True from the start of the shield until NormalShader runs; NormalShaderAfterBoost reads it
    /// and skips its restore while the shield is on.
    /// </summary>
    [NonSerialized]
    public static bool OneTimeShield;
    /// <summary>
    /// Stops LateUpdate from setting up the boost again on every frame while SpeedBoosterActive
    /// stays true; this class clears it only in Start.
    /// </summary>
    [NonSerialized]
    public static bool OneTimeBooster;
    [NonSerialized]
    public static bool progressBarFull;
    /// <summary>
    /// The coin bar, counted in coins. FillBar adds to it and sets progressBarFull at 50.
    /// </summary>
    [NonSerialized]
    public static float progressBarFill;
    /// <summary>
    /// Seconds before NormalShader runs; LateUpdate overwrites it each time a shield starts.
    /// </summary>
    public int InvisibilityEffectTime;
    /// <summary>
    /// The fields are static and keep their values between scene loads, so each run clears them
    /// here.
    /// </summary>
    public virtual void Start()
    {
        progressBarFull = false;
        progressBarFill = 0;
        OneTimeShield = false;
        OneTimeBooster = false;
    }

    /// <summary>
    /// CoinCollider calls this for each coin collected. While the bar is not full a coin adds 1
    /// plus the CoinBar bonus bought for the worn outfit: 30%, 50%, 75%, then 110% from level 4.
    /// </summary>
    public static void FillBar()
    {
        if (progressBarFull)
            return;
        // PlayerPrefs.GetInt returns 0 for a missing key, so an outfit with no upgrade gets no
        // bonus.
        int level = PlayerPrefs.GetInt("CoinBarClickCount" + nextSelection.count);
        // At level 2 each coin adds 1.5, so 34 coins reach 51 and fill the bar; at level 0 it
        // takes 50 coins.
        progressBarFill += 1 + (level >= 4 ? 1.1f : level == 3 ? 0.75f : level == 2 ? 0.5f : level == 1 ? 0.3f : 0);
        if (progressBarFill >= 50)
        {
            progressBarFull = true;
            // The count restarts at 0. FillBar then ignores coins until NormalShader or
            // NormalShaderAfterBoost clears progressBarFull.
            progressBarFill = 0;
        }
    }

    public virtual void LateUpdate()
    {
        // Both conditions are needed. DoubleTap is cleared below, so one tap starts only one
        // shield.
        if (Control.DoubleTap && progressBarFull)
        {
            transform.renderer.material.shader = Shader.Find("Transparent/Diffuse");
            // The alpha of about 0.24 under the Transparent/Diffuse shader makes the body
            // see-through.
            transform.renderer.material.color = new Color(0.2392150f, 0.5333330f, 0.09803900f, 0.2352940f);
            skateboard_Deck.transform.renderer.material.shader = Shader.Find("Transparent/Diffuse");
            skateboard_Deck.transform.renderer.material.color = new Color(0.2392150f, 0.5333330f, 0.09803900f, 0.2352940f);
            shieldEffect.active = true;
            OneTimeShield = true;
            // Level 0 gives 6 s and each level adds 2, up to 16 s from level 5; a negative level
            // matches no branch and keeps the previous time.
            if (PlayerPrefs.GetInt("InvisibilityClickCount" + nextSelection.count) == 0)
                InvisibilityEffectTime = 6;
            if (PlayerPrefs.GetInt("InvisibilityClickCount" + nextSelection.count) == 1)
                InvisibilityEffectTime = 8;
            if (PlayerPrefs.GetInt("InvisibilityClickCount" + nextSelection.count) == 2)
                InvisibilityEffectTime = 10;
            if (PlayerPrefs.GetInt("InvisibilityClickCount" + nextSelection.count) == 3)
                InvisibilityEffectTime = 12;
            if (PlayerPrefs.GetInt("InvisibilityClickCount" + nextSelection.count) == 4)
                InvisibilityEffectTime = 14;
            if (PlayerPrefs.GetInt("InvisibilityClickCount" + nextSelection.count) >= 5)
                InvisibilityEffectTime = 16;

            Invoke("NormalShader", InvisibilityEffectTime);
            // The collide object stays inactive until NormalShader turns it back on.
            collide.active = false;
            Control.DoubleTap = false;
        }
        if (PowerUps.SpeedBoosterActive && (OneTimeBooster == false))
        {
            transform.renderer.material.shader = Shader.Find("Transparent/Diffuse");
            transform.renderer.material.color = new Color(0, 0, 1, 0.2352940f);
            skateboard_Deck.transform.renderer.material.shader = Shader.Find("Transparent/Diffuse");
            skateboard_Deck.transform.renderer.material.color = new Color(0, 0, 1, 0.2352940f);
            // Level 0 gives 4 s and each level adds 2, up to 14 s from level 5; the value goes
            // into the static PowerUps.BoostEffectTime.
            if (PlayerPrefs.GetInt("BoostClickCount" + nextSelection.count) == 0)
                PowerUps.BoostEffectTime = 4;
            if (PlayerPrefs.GetInt("BoostClickCount" + nextSelection.count) == 1)
                PowerUps.BoostEffectTime = 6;
            if (PlayerPrefs.GetInt("BoostClickCount" + nextSelection.count) == 2)
                PowerUps.BoostEffectTime = 8;
            if (PlayerPrefs.GetInt("BoostClickCount" + nextSelection.count) == 3)
                PowerUps.BoostEffectTime = 10;
            if (PlayerPrefs.GetInt("BoostClickCount" + nextSelection.count) == 4)
                PowerUps.BoostEffectTime = 12;
            if (PlayerPrefs.GetInt("BoostClickCount" + nextSelection.count) >= 5)
                PowerUps.BoostEffectTime = 14;

            Invoke("NormalShaderAfterBoost", PowerUps.BoostEffectTime);
            OneTimeBooster = true;
        }
    }

    /// <summary>
    /// Runs by Invoke when the shield time ends. It restores both materials, hides the shield and
    /// reactivates collide, and clearing progressBarFull lets FillBar count coins again.
    /// </summary>
    public virtual void NormalShader()
    {
        progressBarFull = false;
        transform.renderer.material.shader = Shader.Find("Mobile/Vertex Colored");
        transform.renderer.material.color = new Color(0.509803f, 0.5333330f, 0.50196f, 0.3686270f);
        skateboard_Deck.transform.renderer.material.shader = Shader.Find("Mobile/Vertex Colored");
        skateboard_Deck.transform.renderer.material.color = new Color(0.788235f, 0.788235f, 0.788235f, 1);
        shieldEffect.active = false;
        OneTimeShield = false;
        collide.active = true;
    }

    /// <summary>
    /// Restore after a speed boost; it mirrors NormalShader but does not touch the shield effect,
    /// and leaves the invisibility look and the collider to NormalShader while the shield is on.
    /// </summary>
    public virtual void NormalShaderAfterBoost()
    {
        progressBarFull = false;
        if (OneTimeShield)
            return;
        transform.renderer.material.shader = Shader.Find("Mobile/Vertex Colored");
        transform.renderer.material.color = new Color(0.509803f, 0.5333330f, 0.50196f, 0.3686270f);
        skateboard_Deck.transform.renderer.material.shader = Shader.Find("Mobile/Vertex Colored");
        skateboard_Deck.transform.renderer.material.color = new Color(0.788235f, 0.788235f, 0.788235f, 1);
        collide.active = true;
    }

}
