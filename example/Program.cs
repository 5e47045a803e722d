// The start. Unity is not here, so this does the engine's part and no more: it builds level 1's scene
// in code as the scene file would hold it, drives frames, feeds the player's input and reports the
// finish-line contact as a physics engine would. Everything else is the game's own code.
using System;
using UnityEngine;

Engine.Reset();
// What the level and car select screens leave for a new player choosing level 1 with car 0.
PlayerPrefs.SetInt("LevelNum1", 1);
PlayerPrefs.SetInt("CarLevelID", 0);
PlayerPrefs.SetInt("CarID", 0);

var managerObject = new GameObject("GameStateManager");
managerObject.SetActive(false);
managerObject.AddComponent<AudioSource>();
GameStateManager game = Engine.Wire(managerObject.AddComponent<GameStateManager>());
managerObject.SetActive(true);

GameObject car = Engine.Prefab("Car");
car.tag = "Car";
car.AddComponent<Collider>();
car.AddComponent<PlayerMovement>();

var level = new GameObject("Level 1");
level.SetActive(false);
LevelManager levelManager = level.AddComponent<LevelManager>();
levelManager.objective = "Drive to the finish line before the clock runs out.";
levelManager.levelCash = 500;
levelManager.minutes = 1;
levelManager.seconds = 30;
levelManager.player = new[] { car };
Engine.Wire(levelManager);

var finish = new GameObject("Finish line");
finish.transform.position = new Vector3(0, 0, 30);
finish.AddComponent<OnTriggerForCarLevelFinish>();

var cameraObject = new GameObject("Main Camera") { tag = "MainCamera" };
cameraObject.AddComponent<Camera>();
cameraObject.AddComponent<SmoothFollow>();

var loaderObject = new GameObject("Levels");
loaderObject.SetActive(false);
loaderObject.AddComponent<LevelLoader1>().Levels = new[] { level };
loaderObject.SetActive(true);
Console.WriteLine("Level loader enabled: " + level.name + " " + level.activeSelf);

Engine.Step(0.02f, 150);
Console.WriteLine("1. Objective typed: \"" + game.objectiveTextTyperwithOutCutScene.GetComponent<UnityEngine.UI.Text>().text + "\"");
Console.WriteLine("   Clock: " + game.timeText.text + ", level cash " + game.levelCash);

game.OkButton();
Engine.Step();
Transform player = UnityEngine.Object.FindObjectOfType<PlayerMovement>().transform;
Console.WriteLine("2. Play: car spawned at " + player.position + ", camera at " + cameraObject.transform.position);

Input.SetAxis("Vertical", 1);
bool reported = false;
for (int frame = 1; !reported; frame++)
{
    Engine.Step();
    if (frame % 25 == 0)
        Console.WriteLine("3. Driving: car at " + player.position + ", camera at " + cameraObject.transform.position);
    if (Vector3.Distance(player.position, finish.transform.position) < 2f)
    {
        Console.WriteLine("   Contact: the car enters the finish line at " + player.position);
        finish.SendMessage("OnTriggerEnter", player.GetComponent<Collider>());
        reported = true;
    }
}
Input.SetAxis("Vertical", 0);
Engine.Step();

Console.WriteLine("4. Level completed screen shown: " + game.levelCompletedScreen.activeSelf);
Console.WriteLine("   " + game.currentEarnedCash.text);
Console.WriteLine("   Saved Coins: " + PlayerPrefs.GetInt("Coins") + ", LevelNum1: " + PlayerPrefs.GetInt("LevelNum1"));
Console.WriteLine("   Time left: " + game.timeText.text);
