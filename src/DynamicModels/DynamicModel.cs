namespace DynamicModels
{
	/// <summary>
	/// Runtime state shared by screens, made on first use by DynamicModelManager.
	/// </summary>
	public abstract class DynamicModel
	{
		public virtual void OnDestroy()
		{
		}
	}
}
