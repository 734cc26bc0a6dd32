/*
 * Contract for objects rebuilt from a table of string rows.
 */
using System.Collections.Generic;

public interface IConfig
{
    void resetData(List<List<string>> data);
}
