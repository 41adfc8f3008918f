/*
 * Draws a black-backed on-screen panel with the local role's battle attributes, names in one
 * column and values in the other. Start caches the battle attribute object from the client and
 * subscribes to its change event. The handler re-reads the object, and OnDestroy unsubscribes.
 * OnGUI draws nothing while the cached object is null.
 */
using UnityEngine;
using net_protocol;

public class DebugForPlayeInfo : MonoBehaviour {
	
	private PlayerBattleAttr battleAttr;
	private Texture2D texture;

	void Start () {
		// This may still be null; OnGUI stays blank until OnBattleAttrChanged supplies a value.
		battleAttr = Client.RoleBattle.Battle;
		Singleton<Client>.Instance.BattleAttrChanged += OnBattleAttrChanged;
	}
	
	void Update () {

	}

	void OnGUI()
	{
		if( battleAttr == null )
			return;
		
		Color oldColor = GUI.color;
		GUI.color = Color.white;

		GUIStyle btnStyle = new GUIStyle();
		// The 1x1 black texture is built once and reused, though the GUIStyle is rebuilt on every
		// OnGUI call.
		if(texture == null)
			texture = MakeTex(1, 1, Color.black);
		btnStyle.normal.background = texture;

		GUILayout.BeginArea(new Rect(0f, 200f, 200f, 350f), btnStyle);

		// Names and values are separate vertical columns, so the row order in both must match.
		GUILayout.BeginHorizontal();
		GUILayout.BeginVertical();
		GUILayout.Label("Life:");
		GUILayout.Label("PhysicsAttack:");
		GUILayout.Label("PhysicsDefence:");
		GUILayout.Label("MagicAttack:");
		GUILayout.Label("MagicDefence:");
		GUILayout.Label("StuntAttack:");
		GUILayout.Label("StuntDefence:");
		GUILayout.Label("Hit:");
		GUILayout.Label("Duck:");
		GUILayout.Label("Crit:");
		GUILayout.Label("Tenacity:");
		GUILayout.Label("Brokenarmour:");
		GUILayout.Label("Ward:");
		GUILayout.EndVertical();

		GUILayout.BeginVertical();
		GUILayout.Label(battleAttr.life.ToString());
		GUILayout.Label(battleAttr.physics_attack.ToString());
		GUILayout.Label(battleAttr.physics_defence.ToString());
		GUILayout.Label(battleAttr.magic_attack.ToString());
		GUILayout.Label(battleAttr.magic_defence.ToString());
		GUILayout.Label(battleAttr.stunt_attack.ToString());
		GUILayout.Label(battleAttr.stunt_defence.ToString());
		GUILayout.Label(battleAttr.hit.ToString());
		GUILayout.Label(battleAttr.duck.ToString());
		GUILayout.Label(battleAttr.crit.ToString());
		GUILayout.Label(battleAttr.tenacity.ToString());
		GUILayout.Label(battleAttr.brokenarmour.ToString());
		GUILayout.Label(battleAttr.ward.ToString());
		GUILayout.EndVertical();
		GUILayout.EndHorizontal();

		GUILayout.EndArea();
		// Restores the color that was set before this panel drew, so later GUI code is unaffected.
		GUI.color = oldColor;
	}

	void OnDestroy()
	{
		// Removes the handler so the singleton stops calling into this destroyed component.
		Singleton<Client>.Instance.BattleAttrChanged -= OnBattleAttrChanged;
	}
	
	void OnBattleAttrChanged()
	{
		battleAttr = Client.RoleBattle.Battle;
	}

	private Texture2D MakeTex (int width, int height, Color color)
	{
		// Fills width*height pixels with one color; a 1x1 call gives one pixel. Apply uploads the
		// pixels to the texture.
		Color[] pix = new Color[width*height];
		for(int i = 0, length = width*height; i < length; ++i){
			pix[i] = color;
		}
		var result = new Texture2D(width, height);
		result.SetPixels(pix);
		result.Apply();
		
		return result;
	}
}
