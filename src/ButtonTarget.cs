using UnityEngine;

public abstract class ButtonTarget : MonoBehaviour {

    public abstract void DoButtonPressAction();
}
