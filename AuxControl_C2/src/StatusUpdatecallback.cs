/*
 * Declares a callback that receives one status update as text.
 */
namespace AuxControl_C2
{
    public delegate void StatusUpdatecallback(string status_update);
}
