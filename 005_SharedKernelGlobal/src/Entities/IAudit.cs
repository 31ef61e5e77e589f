/*
 * Declares a contract for types exposing a readable, writable CreateModify audit value.
 */
namespace SharedKernel.Global.Entities
{
    public interface IAudit
    {
        CreateModify Audit { get; set; }
    }
}
