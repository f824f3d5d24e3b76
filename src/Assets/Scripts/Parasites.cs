/*
 * Rolls true with odds out of 100: Range(0, 100) gives 0 to 99, so 50 means half the time.
 */
using UnityEngine;

namespace setting {

	public class Parasites : MonoBehaviour {

		public int oddsOfContainingParasites = 50;

		public bool RollContainsParasites() {
			return Random.Range (0, 100) < this.oddsOfContainingParasites;
		}
	}
}
