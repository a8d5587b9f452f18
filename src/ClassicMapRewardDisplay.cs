/*
 * Declares no members, so it behaves exactly like MapRewardDisplay.
 */
using UnityEngine;

public class ClassicMapRewardDisplay : MapRewardDisplay {

}
