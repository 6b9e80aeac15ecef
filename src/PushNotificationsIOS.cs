/*
 * Empty component; NetMath attaches it on iPhone players, and it adds no behaviour.
 */
using UnityEngine;

public class PushNotificationsIOS : MonoBehaviour {

}
