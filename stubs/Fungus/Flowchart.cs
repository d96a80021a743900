// Small working replacement for the Fungus flowchart library, not its code: a Flowchart runs the
// named Block on its object, whose Commands run in order, each next one when the one before calls
// Continue.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Fungus
{
    public class CommandInfoAttribute : Attribute
    {
        public CommandInfoAttribute(string category, string commandName, string helpText) { }
    }

    public class Command : MonoBehaviour
    {
        internal Block parentBlock;

        public virtual void OnEnter() { }

        public virtual void Continue()
        {
            parentBlock.Execute(parentBlock.commandList.IndexOf(this) + 1);
        }
    }

    public class Block : MonoBehaviour
    {
        public string blockName;
        public List<Command> commandList = new List<Command>();

        internal void Execute(int index)
        {
            if (index >= commandList.Count)
                return;
            commandList[index].parentBlock = this;
            commandList[index].OnEnter();
        }
    }

    public class Flowchart : MonoBehaviour
    {
        Block FindBlock(string blockName)
        {
            return Array.Find(GetComponents<Block>(), block => block.blockName == blockName);
        }

        public bool HasBlock(string blockName)
        {
            return FindBlock(blockName) != null;
        }

        public void ExecuteBlock(string blockName)
        {
            FindBlock(blockName)?.Execute(0);
        }
    }
}
