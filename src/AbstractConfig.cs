/*
 * Base for ScriptableObject config tables: resetData fills a table from string rows through reset
 * and then clears isCreate, so that later OnEnable calls rebuild the dictionary through initDict.
 */
using System.Collections.Generic;
using UnityEngine;

public abstract class AbstractConfig : ScriptableObject, IConfig
{
    public bool isCreate =true;
    void OnEnable()
    {
        if (isCreate)
        {
            return;
        }
        initDict();
    }

    public void resetData(List<List<string>> data)
    {
        isCreate = true;
        reset(data);
        isCreate = false;
    }

    public abstract void reset(List<List<string>> data);
    protected abstract void generateList();
    protected abstract void initDict();
}
