/*
 * Animates a row of grill elements as a light that runs along the row and then flashes a chosen
 * element.
 */
using UnityEngine;
using System.Collections;

public class lightTheGrill : MonoBehaviour {

    public Transform[] grillChild;

    /// <summary>
    /// Lights one element at a time every 0.05 s, turns all off, then flashes element grillInd - 1
    /// for 0.15 s, so grillInd is 1-based and must be 1 to Length. With five children a run takes
    /// 0.25 + 0.1 + 0.15 = 0.5 s.
    /// </summary>
    public IEnumerator LightingNow(int grillInd)
    {
        for (int i = 0; i < grillChild.Length; i++)
        {
            yield return new WaitForSeconds(0.05f);
            grillChild[i].renderer.enabled = true;

            if (i > 0)
            {
                grillChild[i - 1].renderer.enabled = false;
            }
        }
        yield return new WaitForSeconds(0.05f);
        grillChild[grillChild.Length - 1].renderer.enabled = false;
        yield return new WaitForSeconds(0.05f);
        grillChild[grillInd - 1].renderer.enabled = true;
        yield return new WaitForSeconds(0.15f);
        grillChild[grillInd - 1].renderer.enabled = false;
    }
}
