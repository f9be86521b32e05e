using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty world with no saved data, loads the example's scenes and drives them with
/// the example's commands.
/// </summary>
public abstract class SceneTest
{
	protected SceneTest()
	{
		Engine.Reset();
		Engine.BuildScene = Scenes.Build;
		Scenes.DebugMode = false;
	}

	/// <summary>
	/// Runs the commands and answers what they printed, errors included.
	/// </summary>
	protected static string Run(params string[] commands)
	{
		TextWriter console = Console.Out;
		TextWriter error = Console.Error;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		Console.SetError(output);
		try
		{
			foreach (string command in commands)
			{
				Program.Run(command);
			}
		}
		finally
		{
			Console.SetOut(console);
			Console.SetError(error);
		}
		return output.ToString();
	}
}
