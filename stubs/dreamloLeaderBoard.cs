// Stand-in for the online leaderboard that managerGame.DrLB holds, a game's server (not its
// code): it keeps each name's score on this machine, where the host can read it.
using System.Collections.Generic;
using UnityEngine;

public class dreamloLeaderBoard : MonoBehaviour
{
	public readonly Dictionary<string, int> Scores = new Dictionary<string, int> ();
	public void AddScore (string playerName, int totalScore) { Scores [playerName] = totalScore; }
}
