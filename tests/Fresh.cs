// Test helper: starts the game as a new process would, with save data in a fresh temporary folder.
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Fresh {
	public static string Start(string scene = null) {
		string dir = Path.Combine(Path.GetTempPath(), "cardgame-test-" + Path.GetRandomFileName());
		Application.persistentDataPath = dir;
		Assert.True(Host.Start(scene));
		return dir;
	}
}
