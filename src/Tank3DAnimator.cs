/*
 * While enabled, this script reveals the arrows one per tick in array order, hides them all after
 * the last one, and repeats. Disabling it shows every non-null arrow again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Tank3DAnimator : MonoBehaviour
{
    public Transform[] Arrows;
    public int ArrowsPerSecond;

    private void OnEnable()
    {
        HideArrows();
        StartCoroutine(AnimateArrows());
    }

    private void OnDisable()
    {
        foreach (Transform arrow in Arrows)
        {
            if (arrow != null)
            {
                arrow.gameObject.SetActive(true);
            }
        }
    }

    IEnumerator AnimateArrows()
    {
        int index = 0;
        while (true)
        {
            // Four arrows per second gives a 0.25 s tick.
            yield return new WaitForSeconds(1f / ArrowsPerSecond);
            // The last arrow stays shown for one full tick before the wrap hides all arrows and
            // arrow 0 appears.
            if (index == Arrows.Length)
            {
                index = 0;
                HideArrows();
            }
            Arrows[index++].gameObject.SetActive(true);
        }
    }

    private void HideArrows()
    {
        foreach (Transform arrow in Arrows)
        {
            arrow.gameObject.SetActive(false);
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
