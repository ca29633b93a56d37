using System;

// The start: one command a line from standard input until it ends.
var host = new Host(Console.Out);
string line;
while ((line = Console.ReadLine()) != null)
	host.Execute(line);
