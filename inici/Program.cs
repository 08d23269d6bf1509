// The start: does the Unity player's part. It builds the scene, runs the frames in real time and
// passes the typed commands on, one a line, until "quit", the game's own quit or the end of input.
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Threading;
using UnityEngine;

controlInici joc = Escena.Construir();
var ordres = new BlockingCollection<string>();
new Thread(() =>
{
	string linia;
	while ((linia = Console.ReadLine()) != null)
	{
		ordres.Add(linia);
	}
	ordres.CompleteAdding();
}) { IsBackground = true }.Start();
Stopwatch rellotge = Stopwatch.StartNew();
float esperarFins = 0;
while (!Application.Acabat)
{
	Motor.Frame();
	while (!Application.Acabat && Motor.Temps >= esperarFins && ordres.TryTake(out string ordre))
	{
		esperarFins = Motor.Temps + Ordres.Executar(joc, ordre);
	}
	if (ordres.IsCompleted && Motor.Temps >= esperarFins)
	{
		break;
	}
	double avanc = Motor.Temps - rellotge.Elapsed.TotalSeconds;
	if (avanc > 0)
	{
		Thread.Sleep(TimeSpan.FromSeconds(avanc));
	}
}
