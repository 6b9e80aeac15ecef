// Stand-in for the Amplify Color plug-in's effect component: its blend amount and the enabled flag;
// nothing is drawn.
using UnityEngine;

public class AmplifyColorEffect : MonoBehaviour {
	public float BlendAmount;
}
