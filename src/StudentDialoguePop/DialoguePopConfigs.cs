/*
 * Keeps a serialized list of DialoguePopConfig rows for the SimpleConfigs base, which is told to
 * key each row by its ID string.
 */
using System.Collections.Generic;
using UnityEngine;
using DataCode;

namespace StudentDialoguePop
{
    public class DialoguePopConfigs : SimpleConfigs<DialoguePopConfig, string>
    {
        [SerializeField] private List<DialoguePopConfig> dialoguePopConfigs;
        protected override List<DialoguePopConfig> _List { get => dialoguePopConfigs; set => dialoguePopConfigs = value; }
        protected override string GetID(DialoguePopConfig instance)
        {
            return instance.ID;
        }

    }

}
