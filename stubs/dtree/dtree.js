// Stand-in for the dTree client tree script (its file is not shipped). Admin/Menu.aspx writes:
//   var d = new dTree('d'); d.add(id, pid, name, url, title, target); ... document.write(d); d.closeAll();
// It draws a tree of links from the node whose pid is -1: a node with children is a folder that opens
// and closes on a click of its [+]/[-] sign (or of its name when it has no page), every link opens in
// its target frame. A node whose parent is not in the list is not drawn.
function dTree(objName) {
  this.obj = objName;
  this.nodes = [];
}

dTree.prototype.add = function (id, pid, name, url, title, target) {
  this.nodes.push({ id: String(id), pid: String(pid), name: name, url: url, title: title, target: target });
};

dTree.esc = function (s) {
  return String(s == null ? "" : s).replace(/&/g, "&amp;").replace(/</g, "&lt;").replace(/>/g, "&gt;").replace(/"/g, "&quot;");
};

dTree.prototype.hasChildren = function (id) {
  for (var i = 0; i < this.nodes.length; i++) if (this.nodes[i].pid == id) return true;
  return false;
};

dTree.prototype.draw = function (pid) {
  var s = "";
  for (var i = 0; i < this.nodes.length; i++) {
    var n = this.nodes[i];
    if (n.pid != pid) continue;
    var folder = this.hasChildren(n.id);
    var toggle = "javascript:" + this.obj + ".o(" + i + ")";
    var noPage = !n.url || /^javascript:\s*void/i.test(n.url);
    s += '<div class="dTreeNode" style="white-space:nowrap">';
    s += folder ? '<a id="s' + this.obj + i + '" href="' + toggle + '" style="text-decoration:none">[-]</a> '
                : '<span style="visibility:hidden">[-]</span> ';
    if (folder && noPage) s += '<a href="' + toggle + '" title="' + dTree.esc(n.title) + '">' + dTree.esc(n.name) + "</a>";
    else if (noPage) s += '<span title="' + dTree.esc(n.title) + '">' + dTree.esc(n.name) + "</span>";
    else s += '<a href="' + dTree.esc(n.url) + '" title="' + dTree.esc(n.title) + '"' +
              (n.target ? ' target="' + dTree.esc(n.target) + '"' : "") + ">" + dTree.esc(n.name) + "</a>";
    if (folder) s += '<div id="d' + this.obj + i + '" style="margin-left:18px">' + this.draw(n.id) + "</div>";
    s += "</div>";
  }
  return s;
};

dTree.prototype.toString = function () {
  return '<div class="dtree">' + this.draw("-1") + "</div>";
};

// Opens or closes folder number i.
dTree.prototype.o = function (i, open) {
  var div = document.getElementById("d" + this.obj + i), sign = document.getElementById("s" + this.obj + i);
  if (!div) return;
  if (open === undefined) open = div.style.display == "none";
  div.style.display = open ? "" : "none";
  if (sign) sign.innerHTML = open ? "[-]" : "[+]";
};

dTree.prototype.oAll = function (open) {
  for (var i = 0; i < this.nodes.length; i++)
    if (this.nodes[i].pid != "-1") this.o(i, open);
};

// Closes every folder below the root, so the root shows its modules.
dTree.prototype.closeAll = function () { this.oAll(false); };
