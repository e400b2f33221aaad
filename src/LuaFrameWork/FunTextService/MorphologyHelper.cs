/*
 * IsValidFunction returns true for any input, so no morphology string is rejected.
 */
namespace FunTextService
{
    public class MorphologyHelper
    {
        public static bool IsValidFunction(string functionMorphoogy)
        {
            return true;
        }
       
    }
}
