/*
 * Supplies fixed maximum lengths as static expression-bodied properties, each returning the same
 * constant on every read.
 */
namespace SharedKernel.Workflow
{
    public static class PropertiesLengthFields
    {
        public static int NameMaxLength => 150;

        public static int Arabic_NameMaxLength => 150;

        public static int LinkOrUrlMaxLength => 250;

        public static int _200_ => 200;
    }
}
