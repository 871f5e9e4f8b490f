/*
 * Exercises Encryption's static token and its encrypted PlayerPrefs storage: round trips read as
 * string and as int, defaults for missing or unreadable entries, and keys namespaced by token. A
 * nested subclass reaches getStringKey so tests can read or plant the raw stored string.
 */
using System;
using NordeVex.Encryption;
using UnityEngine;
using Xunit;

// One class, so that these tests never run side by side over the static Encryption and PlayerPrefs.
public class EncryptionTests
{
	private class HashedKeys : Encryption
	{
		public static string Of(string key)
		{
			return getStringKey(key);
		}
	}

	[Fact]
	public void WrittenValueReadsBackAndIsStoredEncrypted()
	{
		Encryption.SetToken("game");
		Encryption.WriteEncrypted("gold", "42");

		Assert.Equal("42", Encryption.ReadEncrypted("gold", ""));
		Assert.Equal(42, Encryption.ReadEncrypted("gold", -1));
		string stored = PlayerPrefs.GetString(HashedKeys.Of("gold"), null);
		Assert.NotNull(stored);
		Assert.NotEqual("42", stored);
	}

	[Fact]
	public void KeyNeverWrittenGivesTheDefault()
	{
		Encryption.SetToken("game");

		Assert.Equal("none", Encryption.ReadEncrypted("never-written", "none"));
	}

	[Fact]
	public void TokenNamespacesTheKeys()
	{
		Encryption.SetToken("first");
		Encryption.WriteEncrypted("level", "3");
		Encryption.SetToken("second");
		Assert.Equal(-1, Encryption.ReadEncrypted("level", -1));

		// Here a null token and an empty token reach the same keys, so a value written under one
		// reads back under the other.
		Encryption.SetToken(null);
		Encryption.WriteEncrypted("level", "7");
		Encryption.SetToken("");
		Assert.Equal(7, Encryption.ReadEncrypted("level", -1));
	}

	[Fact]
	public void UnreadableValuesGiveTheDefault()
	{
		Encryption.SetToken("game");
		Encryption.WriteEncrypted("name", "Alice");
		Assert.Equal(-1, Encryption.ReadEncrypted("name", -1));

		// Plants valid Base64 that WriteEncrypted never produced, so the read must fall back to
		// the default.
		PlayerPrefs.SetString(HashedKeys.Of("broken"), Convert.ToBase64String(new byte[5]));
		Assert.Equal("fallback", Encryption.ReadEncrypted("broken", "fallback"));
	}
}
