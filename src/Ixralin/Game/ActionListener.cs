namespace Ixralin.Game
{		
	// イベントリスナー
	public delegate void ActionListener(IxralinMainEvent inObject);											
}
