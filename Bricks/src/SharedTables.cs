/*
 * Holds two static Hashtables for code in this assembly to share.
 */
using System.Collections;

internal class SharedTables {
	internal static Hashtable Primary;
	internal static Hashtable Secondary;
}
