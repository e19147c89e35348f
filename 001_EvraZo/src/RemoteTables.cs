using System;
using System.Collections.Generic;

[Serializable]
public class RemoteTables
{
	public List<TableRemoteData> TableDatas = new List<TableRemoteData>();
}
