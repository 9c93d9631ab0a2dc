/*
 * Gives StaticObject the same engine access as the parameter classes: an engine is created on
 * first request unless SetEngine supplied one, then reused.
 */
namespace OptfileConverter3018
{
	public partial class StaticObject : Microsoft.JScript.INeedEngine
	{
		Microsoft.JScript.Vsa.VsaEngine Microsoft.JScript.INeedEngine.GetEngine()
		{
			if (engine == null)
			{
				engine = Microsoft.JScript.Vsa.VsaEngine.CreateEngineWithType(typeof(OptfileConverter3018.StaticObject).TypeHandle);
			}
			return engine;
		}
		void Microsoft.JScript.INeedEngine.SetEngine(Microsoft.JScript.Vsa.VsaEngine newEngine)
		{
			engine = newEngine;
		}
	}
}
