using System;
using UnityEngine;

// The start: builds the scene, then plays it with the commands typed on standard input, one a line:
// key K, click LABEL, rightclick X Y, scroll DY, frames N.
var session = new Session();
Console.Write(session.Screen());
string line;
while (!Application.isQuitting && (line = Console.ReadLine()) != null)
{
    if (line.Trim().Length == 0) { continue; }
    Console.WriteLine("> " + line);
    Console.Write(session.Do(line));
}
