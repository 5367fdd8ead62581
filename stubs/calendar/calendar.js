// Stand-in for the site's date-picker script (its file is not shipped): date boxes call calendar() from
// onfocus with no arguments. It shows a small month grid under the focused text box; a click on a day
// writes yyyy-mm-dd into the box. The box stays editable, so a date may also be typed.
function calendar() {
  var box = document.activeElement;
  if (!box || box.tagName != "INPUT") return;
  var cal = calendar.div;
  if (!cal) {
    cal = calendar.div = document.createElement("div");
    cal.style.cssText = "position:absolute;z-index:1000;background:#fff;border:1px solid #888;padding:2px;font:12px sans-serif";
    cal.onmousedown = function (e) { (e || window.event).preventDefault(); }; // keep the focus in the box
    document.body.appendChild(cal);
  }
  if (!box.calendarHooked) {
    box.calendarHooked = true;
    box.addEventListener("blur", function () { cal.style.display = "none"; });
  }
  var m = /^(\d{4})-(\d{1,2})/.exec(box.value), now = new Date();
  var r = box.getBoundingClientRect();
  cal.style.left = (r.left + window.pageXOffset) + "px";
  cal.style.top = (r.bottom + window.pageYOffset) + "px";
  cal.style.display = "block";
  calendar.show(box, m ? +m[1] : now.getFullYear(), m ? m[2] - 1 : now.getMonth());
}

calendar.pad = function (n) { return (n < 10 ? "0" : "") + n; };

calendar.show = function (box, year, month) {
  var cal = calendar.div, first = new Date(year, month, 1), days = new Date(year, month + 1, 0).getDate();
  year = first.getFullYear(); month = first.getMonth();
  var html = "<table cellspacing='0' cellpadding='2'><tr><td><a href='#' data-m='-12'>&laquo;</a></td><td><a href='#' data-m='-1'>&lsaquo;</a></td>"
    + "<td colspan='3' align='center'>" + year + "-" + calendar.pad(month + 1) + "</td>"
    + "<td><a href='#' data-m='1'>&rsaquo;</a></td><td><a href='#' data-m='12'>&raquo;</a></td></tr>"
    + "<tr><td>Su</td><td>Mo</td><td>Tu</td><td>We</td><td>Th</td><td>Fr</td><td>Sa</td></tr><tr>";
  for (var i = 0; i < first.getDay(); i++) html += "<td></td>";
  for (var d = 1; d <= days; d++) {
    html += "<td align='right'><a href='#' data-d='" + d + "'>" + d + "</a></td>";
    if ((first.getDay() + d) % 7 == 0 && d < days) html += "</tr><tr>";
  }
  cal.innerHTML = html + "</tr></table>";
  cal.onclick = function (e) {
    var a = (e || window.event).target;
    if (a.tagName != "A") return false;
    if (a.getAttribute("data-m")) calendar.show(box, year, month + +a.getAttribute("data-m"));
    else {
      box.value = year + "-" + calendar.pad(month + 1) + "-" + calendar.pad(+a.getAttribute("data-d"));
      cal.style.display = "none";
    }
    return false;
  };
};
