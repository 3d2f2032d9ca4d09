#!/usr/bin/env python3
"""Writes the built-in test patterns of the test-pattern program (src/Application_Network_TestPatterns/Test_Patterns):
75 % colour bars and a grey ramp, each as SDR (8-bit YUY2, BT.709) and HDR (16-bit Y216, BT.2100 HLG), with PNG previews.
A pattern file is gzipped: width and height (little-endian int32), then the frame; a preview file is a gzipped PNG."""
import gzip, os, struct, zlib

W, H, PW, PH = 1920, 1080, 320, 180
OUT = os.path.join(os.path.dirname(__file__), '..', 'src', 'Application_Network_TestPatterns', 'Test_Patterns')
BARS = [(.75, .75, .75), (.75, .75, 0), (0, .75, .75), (0, .75, 0), (.75, 0, .75), (.75, 0, 0), (0, 0, .75)]

def bars(x, width):
    return BARS[min(x * len(BARS) // width, len(BARS) - 1)]

def ramp(x, width):
    v = x / (width - 1)
    return (v, v, v)

def ycbcr(rgb, kr, kb):
    r, g, b = rgb
    y = kr * r + (1 - kr - kb) * g + kb * b
    return y, (b - y) / (2 - 2 * kb), (r - y) / (2 - 2 * kr)

def row(pattern, hdr):
    out = bytearray()
    kr, kb = (0.2627, 0.0593) if hdr else (0.2126, 0.0722)
    for x in range(0, W, 2):
        y0, cb0, cr0 = ycbcr(pattern(x, W), kr, kb)
        y1, cb1, cr1 = ycbcr(pattern(x + 1, W), kr, kb)
        values = (16 + 219 * y0, 128 + 112 * (cb0 + cb1), 16 + 219 * y1, 128 + 112 * (cr0 + cr1))
        if hdr:
            out += struct.pack('<4H', *(min(65279, max(256, round(v * 256))) for v in values))
        else:
            out += bytes(min(254, max(1, round(v))) for v in values)
    return bytes(out)

def png(pattern):
    raw = b''.join(b'\0' + bytes(round(c * 255) for x in range(PW) for c in pattern(x, PW)) for _ in range(PH))
    chunk = lambda kind, data: struct.pack('>I', len(data)) + kind + data + struct.pack('>I', zlib.crc32(kind + data))
    return b'\x89PNG\r\n\x1a\n' + chunk(b'IHDR', struct.pack('>IIBBBBB', PW, PH, 8, 2, 0, 0, 0)) + chunk(b'IDAT', zlib.compress(raw, 9)) + chunk(b'IEND', b'')

def write(path, data):
    with open(path, 'wb') as f:
        f.write(gzip.compress(data, 9, mtime=0))

os.makedirs(OUT, exist_ok=True)
for name, pattern in (('ColorBars', bars), ('GrayRamp', ramp)):
    for ext, hdr in (('yuy2', False), ('y216', True)):
        write(os.path.join(OUT, f'{name}.{ext}.gz'), struct.pack('<ii', W, H) + row(pattern, hdr) * H)
        write(os.path.join(OUT, f'preview_{name}.{ext}.gz'), png(pattern))
