/*
 * Declares no members, so it behaves exactly like MapRewardGroupDisplay.
 */
using UnityEngine;

public class ClassicMapRewardGroupDisplay : MapRewardGroupDisplay {

}
