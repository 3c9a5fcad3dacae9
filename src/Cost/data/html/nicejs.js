// 表单美化 (niceforms.js) 的简化版: 输入框获得焦点时加亮
window.onload = function () {
    var tags = ["input", "select", "textarea"];
    for (var t = 0; t < tags.length; t++) {
        var els = document.getElementsByTagName(tags[t]);
        for (var i = 0; i < els.length; i++) {
            els[i].onfocus = function () { this.className += " nfFocus"; };
            els[i].onblur = function () { this.className = this.className.replace(" nfFocus", ""); };
        }
    }
};
