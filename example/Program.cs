using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using MadLevelManager;

// Does Unity's part for one run: the start scene, the loading screen, then the first level of
// World2013, won by clicking a santa and letting the three grinches fall; then Next level.
Console.WriteLine("== Start scene");
Scenes.Start();
Host.Run(5.1f);
Console.WriteLine("Scene loaded by Loading: " + SceneManager.GetActiveScene().buildIndex);

Console.WriteLine("== Level World2013_Level01");
MadLevel.LoadLevelByName("World2013_Level01");
GameManager gameManager = Scenes.Level("World2013", 3, 2, 1);
Host.Step();
GameUIManager ui = GameObject.FindGameObjectWithTag("GUIManager").GetComponent<GameUIManager>();
Console.WriteLine("Grinches: " + ui.grinchAmount.text);

GameObject.FindGameObjectWithTag("blue").SendMessage("OnMouseDown");
Host.Run(0.5f);
foreach (GameObject grinch in GameObject.FindGameObjectsWithTag("bad")) {
	Scenes.Fall(grinch, gameManager);
	Host.Run(1.5f);
}

Console.WriteLine("== Win board " + (gameManager.winScreen.activeSelf ? "open" : "closed"));
Console.WriteLine("Grinches: " + ui.grinchAmount.text + ", time: " + ui.gameTime.text + ", coins: " + ui.virtualMoney.text);
Console.WriteLine("Stars on: " + gameManager.star_1.activeSelf + " " + gameManager.star_2.activeSelf + " " + gameManager.star_3.activeSelf);
Console.WriteLine("Profile: star_3 " + MadLevelProfile.GetLevelBoolean("World2013_Level01", "star_3") + ", completed " + MadLevelProfile.IsCompleted("World2013_Level01", false));

Console.WriteLine("== Next level");
ui.NextLevel();
Host.Step();
Console.WriteLine("Funds: " + SIS.DBManager.GetFunds("coins") + ", scene: " + SceneManager.GetActiveScene().name);
