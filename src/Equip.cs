/*
 * Swaps sprites inside animation clips for equipment. SetDefault loads the sprite sets the clips
 * were drawn with, SetEquip loads the replacement sets, and Change returns a copy of a clip whose
 * keyframe sprites are remapped from default to equipped by name. Body and weapon are two
 * independent pairs, and a pair is applied only when both its default and equipped assets are
 * loaded. Assets come from the client's bundle manager, so the setters must run before Change for
 * any swap to happen.
 */
using EasyMotion2D;
using UnityEngine;

public class Equip
{
	public Equip()
	{
	}

	public void SetDefault(string strBody, string strWeapon)
	{
		// An empty name or "0" skips loading, so the field keeps whatever it held before.
		if (!string.IsNullOrEmpty(strBody) && strBody != "0")
		{
			// The as cast yields null when the loaded object is not an EquipAsset, and Change then
			// skips the body pair.
			m_DefaultBody = Singleton<Client>.Instance.BundleManager.LoadBundleResource(BundleManager.GetDownLoadAssetPath(strBody), string.Empty, true, typeof(UnityEngine.Object)) as EquipAsset;
		}
		if (!string.IsNullOrEmpty(strWeapon) && strWeapon != "0")
		{
			m_DefaultWeapon = Singleton<Client>.Instance.BundleManager.LoadBundleResource(BundleManager.GetDownLoadAssetPath(strWeapon), string.Empty, true, typeof(UnityEngine.Object)) as EquipAsset;
		}
	}

	public void SetEquip(string strBody, string strWeapon)
	{
		// The same skip rule as SetDefault applies, so "0" here leaves an earlier equipped asset
		// in place rather than clearing it.
		if (!string.IsNullOrEmpty(strBody) && strBody != "0")
		{
			m_EquipBody = Singleton<Client>.Instance.BundleManager.LoadBundleResource(BundleManager.GetDownLoadAssetPath(strBody), string.Empty, true, typeof(UnityEngine.Object)) as EquipAsset;
		}
		if (!string.IsNullOrEmpty(strWeapon) && strWeapon != "0")
		{
			m_EquipWeapon = Singleton<Client>.Instance.BundleManager.LoadBundleResource(BundleManager.GetDownLoadAssetPath(strWeapon), string.Empty, true, typeof(UnityEngine.Object)) as EquipAsset;
		}
	}

	public SpriteAnimationClip Change(SpriteAnimationClip clip)
	{
		// With nothing equipped the original clip itself is returned, not a copy.
		if (m_EquipBody == null && m_EquipWeapon == null)
		{
			return clip;
		}
		// Only the duplicate is edited, so the source clip's keyframes stay as they were.
		SpriteAnimationClip spriteAnimationClip = SpriteAnimationClip.Duplicate(clip, true);
		if (m_DefaultBody != null && m_EquipBody != null)
		{
			ReplaceSpriteInClipKeyframe(spriteAnimationClip, m_DefaultBody.m_Sprites, m_EquipBody.m_Sprites);
		}
		if (m_DefaultWeapon != null && m_EquipWeapon != null)
		{
			ReplaceSpriteInClipKeyframe(spriteAnimationClip, m_DefaultWeapon.m_Sprites, m_EquipWeapon.m_Sprites);
		}
		return spriteAnimationClip;
	}

	private static void ReplaceSpriteInClipKeyframe(SpriteAnimationClip clip, EasyMotion2D.Sprite[] src, EasyMotion2D.Sprite[] dest)
	{
		ReplaceSpriteInComponent(clip.root, src, dest);
		foreach (SpriteAnimationComponent subComponent in clip.subComponents)
		{
			ReplaceSpriteInComponent(subComponent, src, dest);
		}
	}

	private static void ReplaceSpriteInComponent(SpriteAnimationComponent component, EasyMotion2D.Sprite[] src, EasyMotion2D.Sprite[] dest)
	{
		foreach (SpriteAnimationKeyFrame keyFrame in component.keyFrames)
		{
			// The first src sprite with the same name as the keyframe's sprite wins, and frames
			// with no sprite or no match keep theirs. dest pairs with src by position: a match at
			// src[2] puts dest[2] in the frame.
			int matchIndex = -1;
			for (int i = 0; i < src.Length; i++)
			{
				if (keyFrame.sprite != null && keyFrame.sprite.name == src[i].name)
				{
					matchIndex = i;
					break;
				}
			}
			if (matchIndex >= 0)
			{
				keyFrame.sprite = dest[matchIndex];
			}
		}
	}

	private EquipAsset m_DefaultBody;
	private EquipAsset m_DefaultWeapon;
	private EquipAsset m_EquipBody;
	private EquipAsset m_EquipWeapon;
}
