// 录入页面公用脚本 (script.js): 回车不提交表单, 移到下一个输入框
document.onkeydown = function (e) {
    e = e || window.event;
    var el = e.target || e.srcElement;
    if ((e.keyCode || e.which) != 13 || !el.form || el.tagName == "TEXTAREA") return true;
    var f = el.form.elements;
    for (var i = 0; i < f.length; i++) {
        if (f[i] == el) { for (var j = i + 1; j < f.length; j++) { if (!f[j].readOnly) { f[j].focus(); break; } } break; }
    }
    return false;
};
