/*
 * Stand-in for the SelraFen HTML5 banner player (a renderer, not rebuilt here). The exporter writes
 * the banner data, the media list, the data folder, the banner name and a unique prefix into a copy
 * of this file, and renames the canvas to the banner's name. The stand-in only frames that canvas
 * and writes the banner's name on it.
 */
var GameCanvas_media = "@@@SE_METADATA@@@";
var GameCanvas_dataPath = "@@@DATAPATH@@@";
var GameCanvas_prefix = "@@@PREFIX@@@";
/* banner data:
@@@SE_PLAYERDATA@@@
*/
(function () {
	var canvas = document.getElementById("GameCanvas");
	if (canvas && canvas.getContext) {
		var ctx = canvas.getContext("2d");
		ctx.strokeRect(0.5, 0.5, canvas.width - 1, canvas.height - 1);
		ctx.fillText("@@@BANNERNAME@@@", 8, 16);
	}
})();
