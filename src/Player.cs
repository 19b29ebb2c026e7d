using LitJson;
using UnityEngine;

/// <summary>
/// One SSJ stage of a hero, named "SSJ" + stage + "_SGK" or "_VGT", with its price from
/// Resources/Player.json. A name not listed keeps price 0.
/// </summary>
public class Player {
	public string name;
	public int price;

	public void init(){
		TextAsset asset = Resources.Load<TextAsset> ("Player");
		foreach (Player player in JsonMapper.ToObject<Player[]> (asset.text)) {
			if (player.name == name) {
				price = player.price;
			}
		}
	}
}
