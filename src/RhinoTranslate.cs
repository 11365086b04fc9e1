/*
 * Moves the object forward along its own axis at 15 units per second.
 */
using UnityEngine;

[System.Serializable]
public class RhinoTranslate : MonoBehaviour {
   
     
   public void Start () {

   }
   
   public void Update () {

   	   transform.Translate (Vector3.forward * Time.deltaTime * 15);
   }
}
