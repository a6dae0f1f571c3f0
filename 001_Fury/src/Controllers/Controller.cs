namespace Fury.Controllers
{
	/// <summary>
	/// Base of the modules an entity holds. Each does nothing until a controller overrides it.
	/// </summary>
	public abstract class Controller
	{
		internal virtual void Initialize()
		{
		}
		
		internal virtual void Update()
		{
		}
		
		internal virtual object GetState()
		{
			return null;
		}
		
		internal virtual void SetState(object state)
		{
		}
	}
}
