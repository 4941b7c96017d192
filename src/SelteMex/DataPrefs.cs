/*
 * Declares an empty class with no members.
 */
using UnityEngine; 

namespace SelteMex
{ 
	public class DataPrefs{

	}
}
