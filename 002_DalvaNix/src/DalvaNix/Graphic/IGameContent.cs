/*
 * Declares disposable content with a name, a loaded flag, a Load taking a file name and a
 * CloneFrom taking another instance.
 */
using System;

namespace DalvaNix.Graphic
{
    public interface IGameContent : IDisposable
    {
        String Name { get; }
        Boolean Loaded { get; }

        void Load(String filename);
        void CloneFrom(IGameContent objectToCloneFrom);
    }
}
