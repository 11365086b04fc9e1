/*
 * Draws a dial at the bottom centre of the screen and rotates a needle over it to match the car's
 * speed.
 */
using UnityEngine;
[System.Serializable]
public class Speedo : MonoBehaviour
{
public Texture2D dialTex ;
public Texture2D needleTex ;
public Vector2 dialPos ;
public float topSpeed ;
public float stopAngle ;
public float topSpeedAngle ;
public float speed ;
public int speedRounded;
public Transform car;

/// <summary>
/// The GUI.matrix saved before the rotation has to be restored after the needle, or every later GUI
/// draw would be rotated too.
/// </summary>
public virtual void OnGUI ()
{
speed = car.rigidbody.velocity.magnitude;
GUI.DrawTexture ( new Rect(Screen.width / 2 - dialTex.width / 2, Screen.height-(dialTex.height+1), dialTex.width, dialTex.height) , dialTex);
// Calculate the pivot
Vector2 pivot = new Vector2(Screen.width / 2 - dialTex.width / 2 + dialTex.width / 2, Screen.height - dialTex.height + dialTex.height / 2);
// Backup the Matrix
Matrix4x4 matrix = GUI.matrix;
// Calculate the rotation
float pct = speed / topSpeed;
// Lerp clamps pct to 0..1, so at half of topSpeed the needle sits midway between stopAngle and
// topSpeedAngle, and above topSpeed it stays at topSpeedAngle.
float angle = Mathf.Lerp( stopAngle, topSpeedAngle, pct);
// Do rotation
GUIUtility.RotateAroundPivot (angle, pivot);
// drawTexture of needle
GUI.DrawTexture ( new Rect(pivot.x, pivot.y - needleTex.height, needleTex.width, needleTex.height) , needleTex);
// restore matrix
GUI.matrix = matrix;
}
}
