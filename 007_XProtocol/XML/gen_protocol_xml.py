#!/usr/bin/env python3
"""Writes the protocol catalogue XProtocolManager loads from its own assembly:
protocol_eng.xml / protocol_kor.xml (products and protocols) and protocol_eng_fpp.xml /
protocol_kor_fpp.xml (floor-plan trend, system and output items per panel key).

Everything is read from the sources: the keys and handler types LoadProcessProtocol registers
(XProtocolManager.2.cs), the key constants (Protocol.cs), each handler's polling frames, register
reads, run/alarm bits, trend items and floor-plan class, the registers its detail view (and the
view's model) reads when the handler leaves polling to the catalogue, the output lamps the detail
view decodes, and the display strings of XLanguage. Run from anywhere: python3 gen_protocol_xml.py
"""
import glob, os, re
import xml.etree.ElementTree as ET
from xml.sax.saxutils import quoteattr

HERE = os.path.dirname(os.path.abspath(__file__))
SRC = os.path.join(HERE, '..', 'src')
LANG = os.path.join(HERE, '..', '..', '006_XLanguage')

def read(p):
    return open(p, encoding='utf-8-sig', errors='ignore').read()

def strip_comments(s):
    s = re.sub(r'/\*.*?\*/', '', s, flags=re.S)
    return re.sub(r'//[^\n]*', '', s)

def num(x):
    x = x.replace('_', '')
    return int(x, 16) if x.lower().startswith('0x') else int(x)

NUM = r'(0x[0-9A-Fa-f_]+|\d+)'

# ---------------------------------------------------------------- language strings
def load_strings(fn):
    d = {}
    root = ET.parse(os.path.join(LANG, fn)).getroot()
    for el in root:
        k = el.get('{http://schemas.microsoft.com/winfx/2006/xaml}Key')
        if k is not None:
            d[k] = el.text or ''
    return d
STR = {'eng': load_strings('StringResource_en-US.xaml'), 'kor': load_strings('StringResource_ko-KR.xaml')}

def res_text(expr, lang):
    """Res2Str("a") + " " + "1" style expressions -> display text."""
    parts = re.findall(r'Res2Str\("(\w+)"\)|"([^"]*)"', expr)
    out = ''
    for k, lit in parts:
        out += STR[lang].get(k, k) if k else lit
    return out.strip() or expr

# ---------------------------------------------------------------- registrations and classes
mgr = read(os.path.join(SRC, 'XProtocolManager.2.cs'))
regs = re.findall(r'ProcessList\.Add\("([^"]+)"\s*,\s*(?:XProtocol\.ProcessProtocol\.)?(\w+)\.Instance\(\)\)', mgr)
consts = dict((v, k) for k, v in re.findall(r'const string (CT_\w+)\s*=\s*"([^"]+)"', read(os.path.join(SRC, 'Protocol.cs'))))

cls_file = {}
for f in glob.glob(os.path.join(SRC, '**', '*.cs'), recursive=True):
    for m in re.finditer(r'\bclass (\w+)', read(f)):
        cls_file.setdefault(m.group(1), f)

def body(s, name):
    """Text of the first method called name (brace matched)."""
    m = re.search(r'\b' + name + r'\s*\([^)]*\)\s*\{', s)
    if not m:
        return ''
    i = m.end(); depth = 1
    while i < len(s) and depth:
        depth += {'{': 1, '}': -1}.get(s[i], 0); i += 1
    return s[m.end():i - 1]

def reads(s, base):
    """Register addresses a piece of code reads."""
    a = set()
    for x in re.findall(r'recent_data\[\s*' + NUM + r'\s*\]', s):
        a.add(base + num(x))
    for x in re.findall(r'mGetConverter\w*\(\s*\w+\s*,\s*(?:\(\w+\)\s*)?' + NUM + r'\s*[,)]', s):
        a.add(num(x))
    for x in re.findall(r'mGetConverterAddressPos\(\s*' + NUM + r'\s*[,)]', s):
        a.add(num(x))
    for x in re.findall(r'\b(?:data|packet)\[\s*' + NUM + r'\s*\]', s):
        n = num(x)
        if n >= 3:
            a.add(base + (n - 3) // 2)
    return a

def polls_of(s):
    out = []
    for f_, st, cnt in re.findall(r'MakePollingData\(\s*\w+\s*,\s*' + NUM + r'\s*,\s*' + NUM + r'\s*,\s*' + NUM + r'\s*\)', s):
        out.append((num(st), num(cnt)))
    return out

def polling_count(s):
    b = body(s, 'GetPollingDataCount')
    m = re.search(r'return\s*\(?\s*(-?\d+)', b)
    return int(m.group(1)) if m else -1

info = {}
def handler_info(cls):
    if cls in info:
        return info[cls]
    raw = read(cls_file[cls])
    s = strip_comments(raw)
    polls = polls_of(body(s, 'GetPollingData'))
    base = min([p for p, c in polls] + [200]) if polls else 200
    if polls and min(p for p, c in polls) < 200:
        base = min(p for p, c in polls)
    low = [num(x) for x in re.findall(r'(?:mGetConverter\w*\(\s*\w+\s*,\s*(?:\(\w+\)\s*)?|mGetConverterAddressPos\(\s*)' + NUM + r'\s*[,)]', s)]
    if not polls and low and min(low) < 200:
        base = 0     # registers counted from 0 (the catalogue range starts there)
    addrs = reads(s, base)
    for p, c in polls:
        addrs |= {p, p + c - 1}
    cnt = polling_count(s)
    if cnt < 0:
        # The catalogue range is polled: it has to cover what the view and its model read too.
        m = re.search(r'new\s+(?:XProtocol\.DetailView\.)?(DV_\w+)\s*\(', body(s, 'GetDetailView'))
        if m:
            for c in (m.group(1), m.group(1) + 'Model'):
                for f in [cls_file[c]] if c in cls_file else []:
                    addrs |= reads(strip_comments(read(f)), base)
    addrs = {a for a in addrs if a >= base}
    if polls:
        start = min(p for p, c in polls); end = max(p + c - 1 for p, c in polls)
    else:
        start = base; end = max(addrs) if addrs else base
    fpp = re.search(r'(FPP_\w+)\.Instance', body(s, 'UpdateFloorPlanPanel'))
    length = 2 * sum(c for p, c in polls) if polls else 2 * (max(end, start) - start + 1)
    info[cls] = dict(src=s, start=start, end=max(end, start), base=base, length=length, fpp=fpp.group(1) if fpp else None)
    return info[cls]

keys = [k for k, c in regs]
def panel_key(key, cls):
    f = handler_info(cls)['fpp']
    if f:
        k2 = f[4:]
        if k2 in keys:
            return k2
    return key

def version_of(key):
    m = re.search(r'_V(\d+)[A-Z_]*$', consts.get(key, ''))
    if m:
        return 'V' + m.group(1)
    m = re.search(r'V(\d{3})', key)
    return 'V' + m.group(1) if m else ''

def controller_of(key):
    m = re.search(r'(DDC\d{3}R?|SS3301[LX]?|UC110R|RK110|RACK110|MC8PT|NMC8PT|IAQ\d\d|TIC\dMD?|MPC4HLO|DPC3HL|SFC5F|SFCM|LCU\d*)', key)
    return m.group(1) if m else ''

NS_KEYS = {'UCDDC201THC1SV100001NS'}   # the one key LoadProcessProtocol marks as an NS build

PRODUCTS = {
 'AB': ('Alarm board', '알람보드'), 'AC': ('Air conditioner', '항온항습기'), 'AH': ('Air handler heat pump', '공조 히트펌프'),
 'AN': ('Animal breeding room', '동물 사육실'), 'AP': ('Air purifier IAQ', '공기청정 IAQ'), 'BR': ('Brine chiller', '브라인 냉각기'),
 'CC': ('Cold storage (mushroom)', '저장고(버섯)'), 'CH': ('Chiller', '칠러'), 'CM': ('Clean room', '클린룸'),
 'CO': ('Compressor', '압축기'), 'CT': ('Cooling tower', '냉각탑'), 'DD': ('Dry dehumidifier', '건식 제습기'),
 'DP': ('Drainage pump', '배수 펌프'), 'DR': ('Cold air dryer', '냉풍 건조기'), 'DS': ('Dehumidifier system', '제습 시스템'),
 'ET': ('Other controllers', '기타 제어기'), 'FC': ('Fan coil unit', '팬코일 유닛'), 'FF': ('Fan filter unit', '팬 필터 유닛'),
 'FM': ('Flow meter', '유량계'), 'GS': ('Gas sensor', '가스 센서'), 'HC': ('Humidifier', '가습기'), 'HP': ('Heat pump', '히트펌프'),
 'HR': ('Heat recovery', '열회수'), 'HV': ('HVAC', '공조기'), 'IA': ('Indoor air quality', '실내 공기질'),
 'II': ('Insolation/illumination transmitter', '일사/조도 변환기'), 'LC': ('Lighting controller', '조명 제어기'),
 'MC': ('Multi-channel temperature (PT)', '다채널 온도(PT)'), 'MS': ('Mushroom storage', '버섯 저장고'), 'MU': ('Multi sensor', '멀티 센서'),
 'NM': ('Multi-channel temperature (NMC)', '다채널 온도(NMC)'), 'NP': ('Nitrogen pressure', '질소 압력'), 'PR': ('Pressure controller', '압력 제어기'),
 'PS': ('Differential pressure sensor', '차압 센서'), 'PT': ('Particle counter', '파티클 카운터'), 'PW': ('Power meter', '전력계'),
 'RF': ('Refrigerator', '냉장고'), 'RK': ('Rack controller', '랙 제어기'), 'RP': ('Refrigerant pressure controller', '냉매 압력 제어기'),
 'RS': ('Refrigerant sensor', '냉매 센서'), 'SC': ('Screw cooler', '스크류 냉각기'), 'SH': ('Screw repeater', '스크류 중계기'),
 'ST': ('State controller', '상태 제어기'), 'TC': ('Temperature controller', '온도 제어기'), 'TH': ('Temperature/humidity sensor', '온습도 센서'),
 'TI': ('Temperature indicator', '온도 지시계'), 'TM': ('Temperature monitor', '온도 감시기'), 'TO': ('Temperature observer', '온도 관측기'),
 'TW': ('Tank water level', '탱크 수위'), 'UC': ('Unit cooler', '유니트 쿨러'), 'WD': ('Dryer', '건조기'),
}

def write_catalogue(lang):
    out = ['<?xml version="1.0" encoding="utf-8"?>', '<ProductList>']
    codes = []
    for k, c in regs:
        if k[:2] not in codes:
            codes.append(k[:2])
    for code in sorted(codes):
        name = PRODUCTS.get(code, (code, code))[0 if lang == 'eng' else 1]
        out.append('  <Product name=%s code=%s>' % (quoteattr(name), quoteattr(code)))
        for k, c in regs:
            if k[:2] != code:
                continue
            h = handler_info(c)
            attrs = [('name', consts.get(k, k)[3:] if k in consts else k), ('version', version_of(k)),
                     ('controller', controller_of(k)), ('start', h['start']), ('end', h['end']), ('key', k),
                     ('remark', c), ('lengthinbyte', h['length']), ('panelkey', panel_key(k, c))]
            if k in NS_KEYS:
                attrs.append(('ns', 'true'))
            out.append('    <Protocol ' + ' '.join('%s=%s' % (a, quoteattr(str(b))) for a, b in attrs) + ' />')
        out.append('  </Product>')
    out.append('</ProductList>')
    open(os.path.join(HERE, 'protocol_%s.xml' % lang), 'w', encoding='utf-8').write('\n'.join(out) + '\n')

# ---------------------------------------------------------------- floor-plan items
def unit_for(key):
    k = key.lower()
    if 'humi' in k: return '%'
    if 'temp' in k or 'ntc' in k or 'pt_sensor' in k: return '℃'
    if 'press' in k or k in ('lp', 'hp') or k.startswith(('lp_', 'hp_')): return 'bar'
    if 'co2' in k: return 'ppm'
    return ''

def trend_items(h, lang):
    s = h['src']; base = h['base']
    items = []
    mi = re.findall(r'_mi\.Add\(new MeasurementItem\(\)\s*\{\s*Address\s*=\s*\(ushort\)\(?\s*' + NUM + r'\s*\)?\s*,\s*Name\s*=\s*(.*?),\s*Unit\s*=\s*"([^"]*)"\s*,\s*Multiply\s*=\s*([\d.]+)', s)
    if mi:
        for a, nm, unit, mul in mi:
            m = float(mul)
            if m >= 1:              # a divisor (tenths written as 10)
                m = 1.0 / m
            items.append((res_text(nm, lang), num(a), unit, m))
        return items
    names = re.findall(r'items\.Add\((.*?)\);', body(s, 'GetTrendDataItems'))
    ab = body(s, 'GetTrendDataItemAddress')
    pairs = {}
    for k1, k2, a in re.findall(r'(?:index\s*==\s*(\d+)\s*\)?|case\s+(\d+)\s*:)\s*\{?\s*(?:\w+\s*=|return)\s*\(?\s*(?:\((?:ushort|UInt16)\)\s*)?' + NUM, ab):
        pairs.setdefault(int(k1 or k2), num(a))
    addrs = [pairs[k] for k in sorted(pairs)]
    if not addrs:
        arr = re.search(r'\{([0-9xA-Fa-f_,\s]+)\}', ab)
        if arr:
            addrs = [num(x) for x in re.findall(NUM, arr.group(1))]
    if not addrs:
        addrs = [num(x) for x in re.findall(r'return\s+\(?(?:ushort\)\s*)?' + NUM + r'\s*;', ab) if num(x) != 0xFFFF]
    for i, a in enumerate(addrs):
        if a >= 0xFFFF:
            continue
        nm = res_text(names[i], lang) if i < len(names) else str(a)
        key = re.findall(r'Res2Str\("(\w+)"\)', names[i]) if i < len(names) else []
        m = re.search(r'recent_data\[\s*' + str(a - base) + r'\s*\]\s*\*\s*([\d.]+)', s)
        mul = float(m.group(1)) if m else 0.1
        items.append((nm, a, unit_for(key[0] if key else ''), mul))
    return items

def bit_items(code, base):
    """(address, bit) pairs a Check... method tests: data[n] & mask or a CalAddress position."""
    out = []
    for n, mask in re.findall(r'data\[\s*' + NUM + r'\s*\]\s*&\s*\(?\s*' + NUM, code):
        n = num(n); mask = num(mask)
        if n < 3 or mask > 0xFF:
            continue
        a = base + (n - 3) // 2
        out.append((a, mask if (n - 3) % 2 == 1 else mask << 8))
    m = re.search(r'mGetConverterAddressPos\(\s*' + NUM + r'\s*\)\s*(\+\s*1)?', code)
    if m and not out:
        mm = re.search(r'data\[\s*\w+\s*(\+\s*1)?\s*\]\s*&\s*\(?\s*' + NUM, code)
        if mm:
            mask = num(mm.group(2)); low = bool(m.group(2)) or bool(mm.group(1))
            out.append((num(m.group(1)), mask if low else mask << 8))
    return out

OUT_RE = re.compile(r'(\w+)\s*=\s*(?:Util\.)?CalAddress\.mGetConverterAddressPos\(\s*' + NUM + r'\s*\)\s*(\+\s*1)?\s*;|SetLEDForSystem\(\s*data\[\s*(\w+)\s*(?:([+-])\s*(\d+))?\s*\]\s*,\s*(?:\(byte\))?\s*' + NUM + r'\s*,\s*imgOutput(\w+)\s*\)')
def output_items(h):
    m = re.search(r'new\s+(?:XProtocol\.DetailView\.)?(DV_\w+)\s*\(', body(h['src'], 'GetDetailView'))
    if not m or m.group(1) not in cls_file:
        return []
    s = strip_comments(read(cls_file[m.group(1)]))
    pos = {}; out = []
    for mm in OUT_RE.finditer(s):
        if mm.group(1):
            pos[mm.group(1)] = (num(mm.group(2)), 1 if mm.group(3) else 0)
        else:
            var, sign, k, mask, name = mm.group(4), mm.group(5), mm.group(6), num(mm.group(7)), mm.group(8)
            if var not in pos or mask > 0xFF:
                continue
            a, off = pos[var]
            off += (int(k) if sign == '+' else -int(k)) if k else 0
            if off not in (0, 1):
                continue
            bit = mask if off == 1 else mask << 8
            label = re.sub(r'(?<=[a-z0-9])(?=[A-Z])', ' ', name)
            if (a, bit) not in [(x[1], x[2]) for x in out]:
                out.append((label, a, bit))
        if len(out) >= 16:
            break
    return out

def write_fpp(lang):
    run_name = STR[lang].get('run', 'Run'); alarm_name = STR[lang].get('alarm', 'Alarm')
    out = ['<?xml version="1.0" encoding="utf-8"?>', '<FPPList>']
    done = set(); by_code = {}
    for k, c in regs:
        pk = panel_key(k, c)
        if pk in done:
            continue
        done.add(pk)
        by_code.setdefault(pk[:2], []).append((pk, dict(regs)[pk] if pk in dict(regs) else c))
    for code in sorted(by_code):
        out.append('  <Product code=%s>' % quoteattr(code))
        for pk, c in by_code[code]:
            h = handler_info(c)
            out.append('    <Panel panelkey=%s>' % quoteattr(pk))
            for nm, a, unit, mul in trend_items(h, lang):
                out.append('      <Trend Name=%s Address="%d" Unit=%s Multiply="%s" />' % (quoteattr(nm), a, quoteattr(unit), repr(round(mul, 6))))
            idx = 0
            for a, bit in bit_items(body(h['src'], 'CheckControllerIsRunning'), h['base'])[:1]:
                out.append('      <System Name=%s Address="%d" Bit="%X" Index="%d" />' % (quoteattr(run_name), a, bit, idx)); idx += 1
            wsrc = body(h['src'], 'CheckControllerIsWarning')
            w = bit_items(wsrc, h['base'])
            if not w:
                n = re.search(r'data\[\s*' + NUM + r'\s*\]\s*(?:>|!=)\s*0', wsrc)
                if n and num(n.group(1)) >= 3:
                    n = num(n.group(1))
                    w = [(h['base'] + (n - 3) // 2, 0xFF if (n - 3) % 2 == 1 else 0xFF00)]
            if w:
                a, bit = w[0]
                full = 0xFF if bit <= 0xFF else 0xFF00
                out.append('      <System Name=%s Address="%d" Bit="%X" Index="%d" />' % (quoteattr(alarm_name), a, full, idx))
            for i, (nm, a, bit) in enumerate(output_items(h)):
                out.append('      <Output Name=%s Address="%d" Bit="%X" Index="%d" />' % (quoteattr(nm), a, bit, i))
            out.append('    </Panel>')
        out.append('  </Product>')
    out.append('</FPPList>')
    open(os.path.join(HERE, 'protocol_%s_fpp.xml' % lang), 'w', encoding='utf-8').write('\n'.join(out) + '\n')

for lang in ('eng', 'kor'):
    write_catalogue(lang)
    write_fpp(lang)
print('%d keys, %d handler types' % (len(regs), len(set(c for k, c in regs))))
