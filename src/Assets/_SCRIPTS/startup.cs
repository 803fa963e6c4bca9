/*
 * Awake sets mainMenu's static screen size and double-resolution asset settings; Start, which
 * Unity runs afterward, caps frames at 60, keeps the "player" object across scene loads and opens
 * the main menu.
 */
using System;

using UnityEngine;

[Serializable]
public class startup : MonoBehaviour
{
	public virtual void Awake()
	{
		mainMenu.SCREEN_WIDTH = 1080;
		mainMenu.SCREEN_HEIGHT = 640;
		mainMenu.retinaDisplay = true;
		mainMenu.resourcePrefix = "2x/";
		mainMenu.mul = 2;
	}
	
	public virtual void Start ()
	{
		Application.targetFrameRate = 60;
		UnityEngine.Object.DontDestroyOnLoad( GameObject.Find( "player" ) );
		Application.LoadLevel( "mainMenu" );
	}
	
	public virtual void Main ()
	{}
}
