/*
 * Holds one compile-time flag, DEBUG_VERBOUS, set to true.
 */
using UnityEngine;

public class Constants {

	public const bool DEBUG_VERBOUS = true;

}
