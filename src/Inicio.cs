/*
 * Shows a centred logo that fades in after one second, holds, fades out and then loads the Menu
 * scene; the Clarear coroutine drives fAlpha and OnGUI draws the logo with that alpha.
 */
using UnityEngine;
using System.Collections;

public class Inicio : MonoBehaviour
{
    public Texture logo;
    public float fAlpha;

    // Use this for initialization
    private void Awake()
    {
        fAlpha = 0;
    }

    private void Start()
    {
        StartCoroutine(Clarear());
    }

    private IEnumerator Clarear()
    {
        yield return new WaitForSeconds(1f);
        while (fAlpha < 1)
        {
            // At 1.5 per second the fade from 0 to 1 takes about 0.67 s, and the value is clamped
            // at 1 before the loop ends.
            fAlpha += Time.deltaTime * 1.5f;
            if (fAlpha >= 1)
            {
                fAlpha = 1;
                break;
            }
            yield return null;
        }
        yield return new WaitForSeconds(2.5f);
        while (fAlpha > 0)
        {
            fAlpha -= Time.deltaTime * 1.5f;
            if (fAlpha <= 0)
            {
                fAlpha = 0;
                break;
            }
            yield return null;
        }
        yield return new WaitForSeconds(2f);
        Application.LoadLevel("Menu");
    }

    private void OnGUI()
    {
        Color GUItemp = GUI.color;
        GUI.color = new Color(GUItemp.r, GUItemp.g, GUItemp.b, fAlpha);
        // Draws the logo at 256x256 and centred, with 128 taken off the screen centre on each
        // axis; GUI.color is restored afterwards so other GUI drawing is not tinted.
        GUI.DrawTexture(new Rect(Screen.width / 2 - 128, Screen.height / 2 - 128, 256, 256), logo);
        GUI.color = GUItemp;
    }
}
