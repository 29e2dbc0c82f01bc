/*
 * Enumerates the operation kinds create, update and delete, numbered 0 to 2.
 */
using Models;
using Models.Rules;

namespace Platform.Nemesis.DAL.Models
{
    public enum OperationDB
    {
        Create = 0,
        Update = 1,
        Delete = 2
    }
}
