import os, re, signal, subprocess, time, uuid
import pytest, requests

ROOT = os.path.dirname(os.path.dirname(os.path.abspath(__file__)))
URL = "http://127.0.0.1:8080/admin/admin-account-view.aspx"


@pytest.fixture(scope="module", autouse=True)
def site():
    p = subprocess.Popen(["bash", "start"], cwd=ROOT, start_new_session=True)
    for _ in range(60):
        try:
            if requests.get(URL, timeout=60).ok:
                break
        except requests.ConnectionError:
            pass
        time.sleep(1)
    yield
    os.killpg(p.pid, signal.SIGTERM)


class Page:
    def __init__(self):
        self.s = requests.Session()
        self.html = self.s.get(URL).text

    def post(self, pic=("", b""), **fields):
        data = dict(re.findall(r'name="(__\w+)" id="\w+" value="([^"]*)"', self.html))
        data.update(fields)
        r = self.s.post(URL, data=data, files={"uppic": pic})
        r.raise_for_status()
        self.html = r.text

    def add(self, name, pic):
        self.post(pic, TextBox1=name, Editor4="<b>about</b>", Button1="Submit")

    def item(self, name):
        m = re.search(re.escape(name) + r" <img src='../pics/(\d+)(\S*)'/>.*?Back\(&#39;(\S+?)&#39;.*?Back\(&#39;(\S+?)&#39;", self.html, re.S)
        return m and m.groups()


def test_add_keeps_only_image_pictures():
    page, name = Page(), uuid.uuid4().hex
    page.add(name, ("a.PNG", b"png"))
    pid, pic, _, _ = page.item(name)
    assert pic == "p.PNG"
    assert open(f"{ROOT}/src/pics/{pid}p.PNG", "rb").read() == b"png"
    page.add(name + "t", ("a.txt", b"txt"))
    pid, pic, _, _ = page.item(name + "t")
    assert pic == "" and not os.path.exists(f"{ROOT}/src/pics/{pid}p.txt")
    page.add(name + "n", ("a", b"a"))
    assert page.item(name + "n")[1] == ""


def test_edit_then_update_keeps_picture():
    page, name = Page(), uuid.uuid4().hex
    page.add(name, ("a.jpg", b"jpg"))
    pid, pic, edit, _ = page.item(name)
    page.post(__EVENTTARGET=edit)
    assert f'value="{name}"' in page.html and "&lt;b&gt;about&lt;/b&gt;" in page.html
    assert 'value="Update"' in page.html
    page.post(TextBox1=name + "u", Button1="Update")
    assert page.item(name + "u")[:2] == (pid, pic) and not page.item(name)
    assert 'value="Submit"' in page.html


def test_delete():
    page, name = Page(), uuid.uuid4().hex
    page.add(name, ("", b""))
    page.post(__EVENTTARGET=page.item(name)[3])
    assert name not in page.html


def test_clear_after_edit():
    page, name = Page(), uuid.uuid4().hex
    page.add(name, ("", b""))
    page.post(__EVENTTARGET=page.item(name)[2])
    page.post(TextBox1=name, Button2="Clear")
    assert f'value="{name}"' not in page.html and 'value="Submit"' in page.html
