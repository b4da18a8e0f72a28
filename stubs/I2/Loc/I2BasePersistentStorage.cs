// Stand-in for the I2 Localization add-on's I2BasePersistentStorage (outside code that no registry
// serves): nothing of it is called.
namespace I2.Loc
{
    public class I2BasePersistentStorage
    {
    }
}
