namespace Fury.Controllers
{
	/// <summary>
	/// Holds an entity's tag: custom data of the game's own, set through the Manager.
	/// </summary>
	public sealed class TagController : Controller
	{
		public byte[] Tag { get; internal set; }
		
		internal TagController(byte[] tag)
		{
			Tag = tag;
		}
	}
}
