/*
 * Attribute that tags a class with a name, read back through Name.
 */
namespace UnityEngine.UI.ProceduralImage
{
    using System;

    [AttributeUsage(AttributeTargets.Class)]
    public class ModifierID : Attribute
    {
        string name;
        public ModifierID(string name)
        {
            this.name = name;
        }
        public string Name
        {
            get { return this.name; }
        }
    }
}
