/*
 * Declares one call returning a System.Reflection Assembly.
 */
using System.Reflection;

namespace Field.Mobile.Common.Services.Interfaces
{
	public interface IGetAppAssembly
	{
		Assembly GetMainAssembly();
	}
}
