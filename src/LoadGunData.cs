using UnityEngine;

/// <summary>
/// The guns' stats, in the order of the gun ids: GunDataList[i] is the gun the store, the squad
/// tables and the server number i + 1. There are 12, as many as the gun sections MouseLook switches.
/// </summary>
public class LoadGunData : MonoBehaviour {

	public class GunData {
		public string GunName;
		/// <summary>
		/// Magnification: the scope's narrowest field of view is 40 / GunZoom degrees.
		/// </summary>
		public float GunZoom;
		public int GunClipSize;
		public float GunDamage;
		/// <summary>
		/// 0 to 100: the higher, the less the aim sways; 100 holds it still.
		/// </summary>
		public float GunStability;
		/// <summary>
		/// Seconds from one shot to the next.
		/// </summary>
		public float GunRateOfFire;
		/// <summary>
		/// Price in gold.
		/// </summary>
		public int GunPrice;

		public GunData(string name, float zoom, int clipSize, float damage, float stability, float rateOfFire, int price) {
			GunName = name;
			GunZoom = zoom;
			GunClipSize = clipSize;
			GunDamage = damage;
			GunStability = stability;
			GunRateOfFire = rateOfFire;
			GunPrice = price;
		}
	}

	public GunData[] GunDataList = {
		new GunData("Ranger", 2f, 5, 30, 50, 1.5f, 0),
		new GunData("Marksman", 2.5f, 5, 35, 55, 1.4f, 25),
		new GunData("Falcon", 2.5f, 6, 40, 60, 1.3f, 40),
		new GunData("Viper", 3f, 6, 45, 62, 1.2f, 60),
		new GunData("Cobra", 3f, 7, 50, 65, 1.1f, 80),
		new GunData("Hawk", 3.5f, 7, 55, 70, 1f, 110),
		new GunData("Raptor", 4f, 8, 60, 72, 0.9f, 140),
		new GunData("Thunder", 4f, 8, 65, 75, 0.8f, 180),
		new GunData("Phantom", 4.5f, 9, 70, 80, 0.7f, 230),
		new GunData("Reaper", 5f, 9, 80, 85, 0.6f, 290),
		new GunData("Titan", 5.5f, 10, 90, 90, 0.5f, 360),
		new GunData("Nemesis", 6f, 10, 100, 95, 0.4f, 450),
	};
}
