using System.Collections.Generic;
using Fury.Database;

namespace Fury.Behaviors
{
	/// <summary>
	/// A stack of tokens on an entity: its states are bytes whose meaning the token gives.
	/// </summary>
	public sealed class Stack
	{
		public int Identifier { get; private set; }
		public Token Token { get; private set; }
		public List<byte> States { get; private set; }
		
		internal Stack(int id, Token token, byte[] state)
		{
			Identifier = id;
			Token = token;
			States = new List<byte>(state ?? new byte[0]);
		}
	}
}
