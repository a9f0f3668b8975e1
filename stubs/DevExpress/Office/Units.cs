// Stand-in for DevExpress.Office.Utils.Units: document units are 1/300 inch.
namespace DevExpress.Office.Utils
{
    public static class Units
    {
        public static float InchesToDocumentsF(float Value)
        {
            return Value * 300f;
        }
    }
}
