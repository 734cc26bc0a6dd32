/*
 * Base class for dialog windows, joining AbstractUIWindow with IUIDlg.
 */
using UnityEngine;

public class AbstractUIDlg : AbstractUIWindow, IUIDlg
{

}
