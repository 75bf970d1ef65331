/*
 * Contract with a single parameterless, synchronous Init method.
 */
namespace Field.Mobile.ChangeMgmtModule.Services.Interfaces
{
    public interface IPCOCreateService
    {
        void Init();
    }
}
