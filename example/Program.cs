// The start: the title for three seconds, then a run that drives straight for the seconds given (70
// when none are), steers right until the car leaves the road and ends in the game-over window, then
// the title again.
using UnityEngine;
using UnityEngine.UI;

float seconds = args.Length > 0 ? float.Parse(args[0], System.Globalization.CultureInfo.InvariantCulture) : 70;

Scenes.Title();
Scenes.Run(3);

Scenes.Game();
Scenes.Run(seconds);
Debug.Log("steering right");
Scenes.Crash();

foreach (Text label in Scenes.labels)
{
	Debug.Log(label.gameObject.name + ": " + label.text);
}
Debug.Log("saved cash: " + GameData.GetCash());

Scenes.Title();
Scenes.Run(1);
