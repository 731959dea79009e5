using System;

namespace GooglePlayGames {
	//<summary> Function used to report a progess status using the legacy Google games API </summary>
	internal delegate void ReportProgress (string id, double progress, Action<bool> callback);
}
