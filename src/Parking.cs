using UnityEngine;
using UnityEngine.UI;

public class Parking : MonoBehaviour {
	public Image bar;
	bool parked;

	void OnTriggerStay (Collider other) {
		// Only the truck parks, and a spot counts its stop once.
		if (other.tag != "Player" || parked)
			return;

		// The bar, shared by all spots, fills over 4 seconds of game time.
		bar.fillAmount += Time.deltaTime / 4;
		if (bar.fillAmount >= 1)
		{
			// The truck is held still; gameplay releases its constraints for the next delivery leg.
			other.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
			bar.fillAmount = 0;
			bar.gameObject.SetActive(false);
			parked = true;
			gameplay.count++;
		}
	}
}
