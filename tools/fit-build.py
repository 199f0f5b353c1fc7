#!/usr/bin/env python3
"""Finds the largest set of first-commit files that builds: each file with an error goes into
the csproj's <Compile Remove> list until the build passes. Files only ever leave the list."""
import re, subprocess, sys, os
root = subprocess.run(['git','rev-parse','--show-toplevel'],capture_output=True,text=True).stdout.strip()
proj = os.path.join(root,'src/Callabex/Callabex.csproj')
pdir = os.path.dirname(proj)
def read():
    t=open(proj,encoding='utf-8').read()
    return t, re.findall(r'<Compile Remove="([^"]+)" />', t)
def write(removes):
    t,_=read()
    body=''.join('    <Compile Remove="%s" />\n' % r for r in sorted(set(removes)))
    t=re.sub(r'(<!-- REMOVE-BEGIN -->\n).*?(\s*<!-- REMOVE-END -->)', lambda m: m.group(1)+body.rstrip('\n')+m.group(2), t, flags=re.S)
    open(proj,'w',encoding='utf-8').write(t)
def build():
    r=subprocess.run(['dotnet','build',proj,'--no-restore','-v','q','-clp:NoSummary'],capture_output=True,text=True)
    errs=set()
    for l in r.stdout.splitlines():
        m=re.match(r'\s*(/\S+?\.cs)\(\d+,\d+\): error',l)
        if m: errs.add(os.path.relpath(m.group(1),pdir))
    ok = r.returncode==0
    return ok, errs, r.stdout
FIRST = subprocess.run(['git','rev-list','--max-parents=0','HEAD'],capture_output=True,text=True,cwd=root).stdout.split()[-1]
candidates = set(sys.argv[1:])  # files to try bringing in; empty = all removed
t, removes = read()
removes=set(removes)
trial = removes - candidates if candidates else set()
# only first-commit files may be in the list; try with all of them in
for it in range(60):
    write(trial)
    ok, errs, out = build()
    if ok: break
    first = set(subprocess.run(['git','ls-tree','-r','--name-only','HEAD~0' if False else FIRST,'src'],capture_output=True,text=True,cwd=root).stdout.split())
    new = {e for e in errs if os.path.normpath(os.path.join('src/Callabex',e)) not in first}
    if new:
        print('new files do not build:', sorted(new)); print(out[-4000:]); write(removes); sys.exit(1)
    bad = {e for e in errs}
    if not bad:
        print(out[-3000:]); sys.exit(1)
    trial |= bad
print('removed: %d (was %d)' % (len(trial), len(removes)))
