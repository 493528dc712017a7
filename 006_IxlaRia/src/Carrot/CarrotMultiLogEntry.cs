/*
 * One serializable log line: its text plus a verbosity that is stored but hidden in the Inspector.
 */
using System;using System.Collections;using System.Collections.Generic;using UnityEngine;

namespace Carrot
{
    [Serializable]
    public class CarrotMultiLogEntry
    {
        [SerializeField]
        public string Text;

        [HideInInspector]
        public CarrotLogVerbosity Verbosity;
    }
}
