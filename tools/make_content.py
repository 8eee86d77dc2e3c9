#!/usr/bin/env python3
"""Writes the blank placeholder content into Content/: one .xnb texture for every name that
LoadContent (src/Game1.SaveLoadUpdate.cs) loads, and the three XACT files that Initialize opens,
with one silent cue for every name the code plays. The real art and sound are missing.

A texture is one flat colour, a different one per sheet. Sheets drawn through source rectangles
are 1x1 (the cell stretches it); pictures drawn whole get their screen size. The hero and the
zombies share the chara sheets, so those get two colour bands: hero rows, then zombie rows.
The .xnb files are LZ4-compressed (MonoGame reads flag 0x40), so a large flat picture stays small.
"""
import hashlib, os, re, struct

ROOT = os.path.dirname(os.path.dirname(os.path.abspath(__file__)))
OUT = os.path.join(ROOT, "Content")

SIZES = {"title": (640, 480), "titlet": (640, 480), "wall1": (640, 480), "trialend": (640, 480),
         **{"story%s" % n: (640, 480) for n in "1 2 3 4 5 6 7 8 9 1e 2e 3e 4e 5e 6e 7e".split()},
         **{"message%s%02d" % (e, n): (640, 180) for e in ("", "e") for n in range(1, 26)},
         "trialende": (640, 480), "operation": (640, 480), "operatione": (640, 480),
         "operation2": (640, 480), "pause": (640, 180), "pausee": (640, 180),
         "pressstart": (640, 40), "status": (640, 40), "stock": (16, 16),
         "stageclear": (300, 80), "stagestart": (300, 80), "stagegameover": (300, 80),
         "stagecontinue": (300, 50), "stageyesno": (300, 50)}
# name -> (width, height, rows of the first band): hero cells are rows 0-127, zombies below.
BANDS = {"chara": (576, 320, 128), "charaR": (576, 320, 128)}


# Colours that tell the field apart on a screenshot; every other sheet gets one from its name.
COLOURS = {"chara": [(240, 240, 240), (60, 200, 60)], "charaR": [(240, 240, 240), (60, 200, 60)],
           "chara2": [(30, 110, 30)], "chara2R": [(30, 110, 30)], "chara3": [(150, 0, 150)],
           "chara3R": [(150, 0, 150)], "block": [(140, 90, 40)], "trap": [(210, 30, 30)],
           "item": [(240, 180, 40)], "object": [(50, 70, 220)], "effect": [(255, 255, 0)],
           "spear": [(255, 120, 0)], "born": [(255, 120, 0)], "wall1": [(40, 40, 60)],
           "status": [(90, 90, 90)], "score": [(255, 255, 255)]}


def colour(name, band=0):
    if name in COLOURS:
        return bytes(COLOURS[name][band]) + b"\xff"
    d = hashlib.md5(name.encode()).digest()
    return bytes([64 + d[0] % 192, 64 + d[1] % 192, 64 + d[2] % 192, 255])


def length_bytes(n):
    out = bytearray()
    while n >= 255:
        out.append(255)
        n -= 255
    out.append(n)
    return out


def lz4_sequence(literals, match):
    """One LZ4 block sequence: the literals, then `match` bytes copied from 4 bytes back (a
    sequence with no match may only end the block)."""
    m = max(match - 4, 0)
    out = bytearray([(min(len(literals), 15) << 4) | min(m, 15)])
    if len(literals) >= 15:
        out += length_bytes(len(literals) - 15)
    out += literals
    if match:
        out += struct.pack("<H", 4)
    if match and m >= 15:
        out += length_bytes(m - 15)
    return out


def texture(name, width, height, bands):
    """bands: list of (colour, pixel count) filling the texture in order."""
    def string(s):
        return bytes([len(s)]) + s.encode()
    head = (b"\x01" + string("Microsoft.Xna.Framework.Content.Texture2DReader") + struct.pack("<i", 0)
            + b"\x00" + b"\x01" + struct.pack("<iiiii", 0, width, height, 1, width * height * 4))
    size = len(head) + width * height * 4
    body = bytearray()
    for i, (c, count) in enumerate(bands):
        body += lz4_sequence((head if i == 0 else b"") + c, (count - 1) * 4)
    return b"XNBd" + bytes([5, 0x40]) + struct.pack("<ii", 14 + len(body), size) + body


def textures():
    with open(os.path.join(ROOT, "src", "Game1.SaveLoadUpdate.cs"), encoding="utf-8") as f:
        names = re.findall(r'Content\.Load<Texture2D>\("([^"]+)"\)', f.read())
    for name in names:
        if name in BANDS:
            w, h, rows = BANDS[name]
            bands = [(colour(name), w * rows), (colour(name, 1), w * (h - rows))]
        else:
            w, h = SIZES.get(name, (1, 1))
            bands = [(colour(name), w * h)]
        with open(os.path.join(OUT, name + ".xnb"), "wb") as f:
            f.write(texture(name, w, h, bands))
    return len(names)


def cue_names():
    names = set()
    for file in os.listdir(os.path.join(ROOT, "src")):
        if file.endswith(".cs"):
            with open(os.path.join(ROOT, "src", file), encoding="utf-8") as f:
                names.update(re.findall(r'GetCue\("([^"]+)"\)', f.read()))
    return sorted(names)


def settings():
    """Audio.xgs: one category, no variables, no curves."""
    head_size = 77
    cats = struct.pack("<BHHBHBB", 0xFF, 0, 0, 0, 0, 0xB4, 0x02)
    names = b"Global\0"
    cats_at, names_at = head_size, head_size + len(cats)
    head = (b"XGSF" + struct.pack("<HHHIIB", 0, 42, 0, 0, 0, 0)
            + struct.pack("<HHHHHHH", 1, 0, 0, 0, 0, 0, 0)
            + struct.pack("<11I", cats_at, 0, 0, 0, 0, 0, names_at, 0, 0, 0, 0))
    return head + cats + names


def wave_bank():
    """Wave Bank.xwb: one short silent wave, 16-bit mono PCM at 22050 Hz."""
    data = bytes(2 * 2205)
    fmt = 0 | (1 << 2) | (22050 << 5) | (2 << 23)
    bank = struct.pack("<ii", 0, 1) + b"Wave Bank".ljust(64, b"\0") + struct.pack("<iii", 24, 64, 4)
    entry = struct.pack("<iiiiii", 0, fmt, 0, len(data), 0, 0)
    bank_at = 4 + 4 + 4 + 5 * 8
    entry_at = bank_at + len(bank)
    data_at = entry_at + len(entry)
    segments = [(bank_at, len(bank)), (entry_at, len(entry)), (0, 0), (0, 0), (data_at, len(data))]
    head = b"WBND" + struct.pack("<ii", 46, 44) + b"".join(struct.pack("<ii", *s) for s in segments)
    return head + bank + entry + data


def sound_bank(cues):
    """Sound Bank.xsb: one simple cue per name, all playing the one silent wave."""
    head_size = 74
    bank_names = b"Wave Bank".ljust(64, b"\0")
    names = b"\0".join(c.encode() for c in cues) + b"\0"
    sound = struct.pack("<BHBhBHHB", 0, 0, 0xB4, 0, 0, 0, 0, 0)
    bank_at = head_size
    names_at = bank_at + len(bank_names)
    sound_at = names_at + len(names)
    cues_at = sound_at + len(sound)
    table = b"".join(struct.pack("<BI", 0, sound_at) for _ in cues)
    head = (b"SDBK" + struct.pack("<HHHIIB", 0, 43, 0, 0, 0, 0)
            + struct.pack("<HHHHBHHH", len(cues), 0, 0, len(cues), 1, 1, len(names), 0)
            + struct.pack("<10I", cues_at, 0, names_at, 0, 0, 0, bank_at, 0, 0, sound_at))
    return head + bank_names + names + sound + table


def main():
    os.makedirs(OUT, exist_ok=True)
    count = textures()
    cues = cue_names()
    for name, data in (("Audio.xgs", settings()), ("Wave Bank.xwb", wave_bank()),
                       ("Sound Bank.xsb", sound_bank(cues))):
        with open(os.path.join(OUT, name), "wb") as f:
            f.write(data)
    print(f"{count} textures, cues: {' '.join(cues)}")


if __name__ == "__main__":
    main()
