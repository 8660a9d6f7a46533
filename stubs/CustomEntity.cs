// Stand-in for an Everest attribute.
namespace Celeste.Mod.Entities;

public class CustomEntityAttribute : Attribute {
    public CustomEntityAttribute(string id) { }
}
