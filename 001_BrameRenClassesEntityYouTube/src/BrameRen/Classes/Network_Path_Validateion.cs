/*
 * Reports a folder path as networked when GetNetworkPath gives back a path starting with two
 * backslashes, and treats any exception as not networked.
 */
using System;

namespace BrameRen.Classes
{
    public class Network_Path_Validateion
    {
        public bool IsNetwork_FolderPath(string FolderPath)
        {
            try
            {
                if (MapPath.GetNetworkPath(FolderPath).StartsWith("\\\\"))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }
            
        }
    }
}
