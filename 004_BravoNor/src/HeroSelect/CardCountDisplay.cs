/*
 * Unity component that only holds a TextMeshPro label reference.
 */
using TMPro;
using UnityEngine;

namespace BravoNor.HeroSelect {
	public class CardCountDisplay : MonoBehaviour {
		public TextMeshProUGUI Label;
	}
}
