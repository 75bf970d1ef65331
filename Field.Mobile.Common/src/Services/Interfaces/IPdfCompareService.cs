/*
 * Declares one async comparison of two files with a save path, steered by a Direction.
 */
using Field.Mobile.Common.Enums;
using System.Threading.Tasks;

namespace Field.Mobile.Common.Services.Interfaces
{
	public interface IPdfCompareService
	{
		Task FilesDiffNudge(string file1, string file2, string savePath, Direction direction);
	}
}
