namespace CLASES
{
    // Meal plan of a reservation; 0 (no named value) means no meals. The order serves DesayunoFrm:
    // breakfast keeps > SoloAlmuerzo (sinPension, SoloDesayuno, pensionCompleta), lunch/dinner keeps
    // > SoloDesayuno (pensionCompleta). No order puts every plan in a list: SoloAlmuerzo is in none.
    public enum eComida
    {
        SoloAlmuerzo = 1,
        sinPension = 2,
        SoloDesayuno = 3,
        pensionCompleta = 4
    }
}
