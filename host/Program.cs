// Starts the game: dotnet run --project host -- [SCENE] < commands
using System;
using LostDOOORS.Host;

using (var host = new GameHost(Console.Out))
{
    host.Boot(args.Length > 0 ? args[0] : "TitleScene");
    string line;
    while ((line = Console.ReadLine()) != null) host.Execute(line);
}
