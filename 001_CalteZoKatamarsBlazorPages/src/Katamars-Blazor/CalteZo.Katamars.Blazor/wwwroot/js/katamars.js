// The calls the pages make through IJSRuntime ("katamars.<name>").
window.katamars = {
    playAudioFile: function (playerId, sourceId, path, autoplay) {
        document.getElementById(sourceId).src = path;
        var player = document.getElementById(playerId);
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
