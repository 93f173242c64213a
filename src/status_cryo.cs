/*
 * Each parameterless method sets one trigger (up, float, down, drain) on the nearest Animator in
 * this object or its parents, looked up on every call.
 */
using UnityEngine;

public class status_cryo : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }
    void up()
    {
        GetComponentInParent<Animator>().SetTrigger("up");
    }
    void floating()
    {
        GetComponentInParent<Animator>().SetTrigger("float");
    }
    void down()
    {
        GetComponentInParent<Animator>().SetTrigger("down");
    }
    void no_bat()
    {
        GetComponentInParent<Animator>().SetTrigger("drain");
    }

    // Update is called once per frame
    void Update()
    {

    }
}
