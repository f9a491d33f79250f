/*
 * Single query that returns virtual memory usage as a string.
 */
namespace Ixtador.Spirit.ClinicInformation.Interface
{
    public interface IMemoryView
    {
        string GetVirtualMemoryUsage();
    }
}
