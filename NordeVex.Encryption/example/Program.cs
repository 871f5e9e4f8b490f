using System;
using NordeVex.Encryption;

// A game script's part: namespace the keys with the game's token, store each value, read it back.
if (args.Length < 3 || args.Length % 2 == 0)
{
	Console.Error.WriteLine("usage: <token> <key> <value> [<key> <value> ...]");
	return 1;
}

Encryption.SetToken(args[0]);
for (int i = 1; i < args.Length; i += 2)
{
	Encryption.WriteEncrypted(args[i], args[i + 1]);
}
for (int i = 1; i < args.Length; i += 2)
{
	Console.WriteLine(args[i] + " " + Encryption.ReadEncrypted(args[i], "") + " " + Encryption.ReadEncrypted(args[i], -1));
}
return 0;
