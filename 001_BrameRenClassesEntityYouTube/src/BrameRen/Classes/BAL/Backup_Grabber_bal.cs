/*
 * Exposes the inherited Backup_Grabber_dal members as a business-layer class, adding nothing.
 */
namespace BrameRen.Classes.BAL
{
    public class Backup_Grabber_bal : BrameRen.Classes.DAL.Backup_Grabber_dal
    {
    }
}
