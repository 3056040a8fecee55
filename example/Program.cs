// Plays a level by typed keys: dotnet run --project example -- LEVEL, then lines of "KEYS SECONDS".
using System;
using UnityEngine;

if (args.Length != 1 || Array.IndexOf (Level.Names, args [0]) < 0) {
	Console.Error.WriteLine ("usage: dotnet run --project example -- " + string.Join ("|", Level.Names));
	return 1;
}
Level.Build (args [0]);
string line;
while (Application.requestedLevel == null && (line = Console.ReadLine ()) != null) {
	try {
		Level.Play (line);
		Console.WriteLine (Level.Status ());
	} catch (FormatException e) {
		Console.WriteLine ("error: " + e.Message);
	}
}
return 0;
