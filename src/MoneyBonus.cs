using UnityEngine;

public class MoneyBonus : MonoBehaviour {
	public int money;
}
