/*
 * Two methods return fixed name strings; neither reads state, input or the database.
 */
namespace MelriNix.Classes
{
    public sealed class cls_test
    {
        public string Get_Name()
        {
            return "John Sample";
        }
        public string Get_FathersName()
        {
            return "Mr. Robert Example";
        }
    }
}
