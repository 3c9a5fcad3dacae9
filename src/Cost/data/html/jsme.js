// 录入页面公用脚本 (script.js): 回车不提交表单, 移到下一个输入框
document.onkeydown = function (e) {
    e = e || window.event;
    var el = e.target || e.srcElement;
    if ((e.keyCode || e.which) != 13 || !el.form || el.tagName == "TEXTAREA") return true;
    var f = el.form.elements;
    for (var i = 0; i < f.length; i++) {
        if (f[i] == el) { for (var j = i + 1; j < f.length; j++) { if (!f[j].readOnly && !f[j].disabled && f[j].type != "hidden") { f[j].focus(); break; } } break; }
    }
    return false;
};
// 明细行 (表 content): 第 0 行表头; 第 N 行第一格 = 隐藏的 id (.N) + <span>N</span> + 删除按钮
function rowNo(tr, n) {
    var els = tr.getElementsByTagName("*"), a = ["id", "eleid", "saveflag"];
    for (var i = 0; i < els.length; i++) {
        for (var j = 0; j < a.length; j++) {
            var v = els[i].getAttribute(a[j]);
            if (v) els[i].setAttribute(a[j], v.replace(/\.\d+$/, "." + n));
        }
    }
    tr.cells[0].getElementsByTagName("span")[0].innerHTML = n;
}
// 增加一行: 复制最后一行, 清空各值, 返回新行号 (由程序调用, 再初始化新行)
function addRow() {
    var tb = document.getElementById("content").tBodies[0];
    var tr = tb.rows[tb.rows.length - 1].cloneNode(true);
    var els = tr.getElementsByTagName("*");
    for (var i = 0; i < els.length; i++) {
        var el = els[i], fk = el.getAttribute("fkVal");
        if (el.tagName == "SELECT") el.selectedIndex = 0;
        else if (el.tagName == "TEXTAREA" || (el.tagName == "INPUT" && el.type != "button")) el.value = "";
        if (fk) el.setAttribute(fk.split(",")[0], "");
    }
    tb.appendChild(tr);
    rowNo(tr, tb.rows.length - 1);
    return tb.rows.length - 1;
}
// 删除按钮所在的行 (至少留一行), 其余行重新编号
function delRow(btn) {
    var tr = btn.parentNode.parentNode, tb = tr.parentNode;
    if (tb.rows.length < 3) return;
    tb.removeChild(tr);
    for (var i = 1; i < tb.rows.length; i++) rowNo(tb.rows[i], i);
}
