/*
 * Validation contract that takes a PCO view model and returns its ERP transfer check result as a
 * string.
 */
using System.Collections.Immutable;
using Field.Mobile.ChangeMgmtModule.ViewModels.Controls;
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Helpers;
using Field.Models;
using Prism.Ioc;
using Unity;


namespace Field.Mobile.ChangeMgmtModule.Services.Interfaces
{
    public interface IPCOErpValidationService
    {
        string ValidateERPTransfer(PCOViewModel pcoViewModel);
    }
}
