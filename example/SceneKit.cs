/*
 * Builds scene objects directly in code: named, optionally parented and tagged objects placed by
 * local position, plus blank sprites, text meshes, buttons and animation clips that carry only
 * names. The helpers that make GameObjects all go through Obj, so their positions are relative to
 * the parent.
 */
using System;
using UnityEngine;

/// <summary>
/// Small helpers the scene builders use to make objects with their components, in place of a scene file.
/// </summary>
public static class SceneKit
{
	public static GameObject Obj (string name, GameObject parent, float x, float y, float z = 0)
	{
		GameObject go = new GameObject(name);
		if (parent != null) {
			// The parent is set before the position, so the coordinates are local to the parent;
			// with no parent they are world coordinates.
			go.transform.parent = parent.transform;
		}
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	public static GameObject Obj (string name, GameObject parent)
	{
		return Obj(name, parent, 0, 0);
	}

	public static GameObject Tagged (string name, string tag, GameObject parent, float x = 0, float y = 0, float z = 0)
	{
		GameObject go = Obj(name, parent, x, y, z);
		go.tag = tag;
		return go;
	}

	public static Sprite Blank (string name)
	{
		Sprite sprite = new Sprite();
		sprite.name = name;
		return sprite;
	}

	public static SpriteRenderer SpriteOn (GameObject go)
	{
		SpriteRenderer spriteRenderer = go.AddComponent<SpriteRenderer>();
		spriteRenderer.sprite = Blank(go.name);
		return spriteRenderer;
	}

	public static TextMesh Text (string name, GameObject parent, float x, float y, string text = "")
	{
		GameObject go = Obj(name, parent, x, y);
		go.AddComponent<MeshRenderer>();
		TextMesh textMesh = go.AddComponent<TextMesh>();
		textMesh.text = text;
		return textMesh;
	}

	/// <summary>
	/// A button: a blank sprite with normal and selected variants, a box collider of the given size and a DialogButton.
	/// </summary>
	public static DialogButton Button (string name, GameObject parent, float x, float y, float width = 0.8f, float height = 0.4f)
	{
		GameObject go = Obj(name, parent, x, y);
		SpriteOn(go);
		// The collider is 0.1 deep, and width and height default to 0.8 by 0.4.
		go.AddComponent<BoxCollider>().size = new Vector3(width, height, 0.1f);
		DialogButton button = go.AddComponent<DialogButton>();
		button.NormalSprite = Blank(name + "Normal");
		button.SelectedSprite = Blank(name + "Selected");
		return button;
	}

	public static AnimationClip Clip (string name)
	{
		// A new clip on every call, so two calls with one name give two distinct clips.
		AnimationClip clip = new AnimationClip();
		clip.name = name;
		return clip;
	}

	public static Animation Animated (GameObject go, params string[] clips)
	{
		Animation animation = go.AddComponent<Animation>();
		foreach (string clip in clips) {
			// Each clip is registered under its own name.
			animation.AddClip(Clip(clip), clip);
		}
		return animation;
	}

	public static GameObject[] Children (GameObject parent)
	{
		// Copies the children in index order as they stand at the call; children added later are
		// not included.
		GameObject[] children = new GameObject[parent.transform.childCount];
		for (int i = 0; i < children.Length; i++) {
			children[i] = parent.transform.GetChild(i).gameObject;
		}
		return children;
	}
}
