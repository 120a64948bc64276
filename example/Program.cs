// The start: opens the weapon shop and runs its frames from standard input, one command a line.
using System;

public class Program
{
	static void Main ()
	{
		ShopScene scene = new ShopScene();
		string command;
		// ReadLine gives null at the end of input, which ends the loop.
		while ((command = Console.ReadLine()) != null)
		{
			scene.Run(command.Trim());
		}
	}
}
