/*
 * Empty component with no behaviour of its own.
 */
namespace DraleRa
{
	using UnityEngine;
	
	public class Level87RopePull : MonoBehaviour
	{
	}
}
