/*
 * Declares per-enterprise module naming: lookups by ModuleName or WorkItemEntityType with singular
 * defaulting to true, an EnterpriseModuleNames getter, async setup, and saving and restoring for
 * state restore.
 */
using Field.Mobile.Common.Enums;
using Field.Mobile.Common.Models;
using System.Threading.Tasks;

namespace Field.Mobile.Common.Services.Interfaces
{
	public interface ICustomResourceStringService
	{
		string GetCustomModuleNameForEnterprise(int EnterpriseId, ModuleName module, bool singular = true);
		string GetCustomModuleNameForEnterprise(int EnterpriseId, Field.DTOs.Enums.WorkItemEntityType module, bool singular = true);
		EnterpriseModuleNames GetEnterpriseModuleNames(int EnterpriseId);
		Task SetupModuleNames();
		void SaveModuleNamesForStateRestore();
		void StateRestoreModuleNames();
	}
}
