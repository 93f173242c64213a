/*
 * Every second, forever from Start, awards 3 biscuits through target's dogtreath_giving and fires
 * its ButtonTarget press action. target needs both components.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class treat_spam : MonoBehaviour
{
    public GameObject target;
    // Use this for initialization
    void Start()
    {
        StartCoroutine(spam());
    }

    IEnumerator spam()
    {
        while (true) {
            target.GetComponent<dogtreath_giving>().AwardBiscuits(3);
            target.GetComponent<ButtonTarget>().DoButtonPressAction();
            yield return new WaitForSeconds(1);
        }

    }
    // Update is called once per frame
    void Update()
    {

    }
}
