// Stand-in for the game's web server: starts it on the loopback address given on the command line.
Servidor.Crear(args.Length > 0 ? args[0] : "http://127.0.0.1:5080", new Magatzem()).Run();
