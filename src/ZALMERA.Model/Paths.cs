/*
 * Declares an empty model class whose only member is a parameterless constructor.
 */
using ZALMERA.Model.OtherModels;
using System.Text.Json;
namespace ZALMERA.Model;

public class Paths
{
    public Paths()
    {
    }
}
