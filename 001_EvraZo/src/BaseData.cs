/*
 * Serializable base type for saved data, holding lists of current and previous field names and a
 * list of current field types; GameData and GameSettingsData derive from it.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

[Serializable]
public class BaseData
{
    [SerializeField] public List<string> CurrentFieldNames;
    [SerializeField] public List<string> PreviousFieldNames;


    [SerializeField] public List<Type> CurrentFieldTypes;

    public void CheckNewFields()
    {
    }

    public List<string> GetFieldInfos()
    {
        return null;
    }
}
