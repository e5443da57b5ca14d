/*
 * Looks up a product's details by id and version through the inherited Product_Details_Get_WSDL,
 * rethrowing any exception unchanged.
 */
using System;

using BrameRen.Classes.DAL;

namespace BrameRen.Classes.BAL
{
    public class Software_upgrade_bal : Software_upgrade_dal
    {
        public Product_detail Product_Details_Get(int ProductID, string Product_Version)
        {
            try {                
                return Product_Details_Get_WSDL(ProductID, Product_Version);
            }
            catch (Exception ex) { 
                throw ex;
            }
        }

    }
}
