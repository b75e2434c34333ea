#!/usr/bin/env bash
# Runs the built program on folders of .coffee files; checks the .js written and the summary.
run="dotnet $PWD/bin/Debug/net10.0/CoffeCompiler.dll"
p=0 f=0
check() { if eval "$2"; then p=$((p+1)); else f=$((f+1)); echo "FAIL: $1"; fi; }
t=$(mktemp -d); mkdir -p $t/1/sub $t/4
echo 'sq = (x) -> x * x' > $t/1/a.coffee
echo 'y = 1' > $t/1/sub/b.coffee
cp -r $t/1 $t/2; cp -r $t/1 $t/3
echo old > $t/1/a.js; chmod -w $t/1/a.js
o=$($run $t/1)
check folder '[[ $o == "Compile Done. 1 files"* ]] && grep -q "return x \* x" $t/1/a.js && [[ $(stat -c %A $t/1/a.js) == -rw* ]] && [ ! -e $t/1/sub/b.js ]'
$run $t/2 --recursive > /dev/null
check recursive '[ -e $t/2/sub/b.js ]'
(cd $t/3 && $run > /dev/null)
check no-argument '[ -e $t/3/a.js ]'
echo 'x = (' | tee $t/4/d.coffee > $t/4/e.coffee; echo old | tee $t/4/d.js > $t/4/e.js
o=$($run $t/4)
check errors '[ -s $t/4/d.js -a -s $t/4/e.js ] && [[ $o == *"missing )"*"missing )"*"Compile Done."* && $($run $t/none) == *"0 files compiled"* ]]'
rm -rf $t
echo "$p passed, $f failed"
[ $f = 0 ]
