// The calls the pages make through IJSRuntime ("katamars.<name>").
window.katamars = {
    playAudioFile: function (playerId, sourceId, path, autoplay) {
        var player = document.getElementById(playerId);
        // The Bible page also calls this before its first render, when there is no player yet.
        if (!player) {
            return;
        }
        document.getElementById(sourceId).src = path;
        player.load();
        if (autoplay === true || autoplay === "true") {
            player.play();
        }
    },
    popovers: function () {
        document.querySelectorAll('[data-bs-toggle="popover"]').forEach(function (el) {
            bootstrap.Popover.getOrCreateInstance(el, { trigger: "focus" });
        });
    },
    copyStringToClipboard: function (text) {
        return navigator.clipboard.writeText(text);
    },
    htmlAppendText: function (html) {
        document.getElementById("htmlEditor").insertAdjacentHTML("beforeend", html);
    }
};
